/*
 * Carries an application id, the update type wanted, and the client's public key and integer
 * version.
 */
using System;

namespace Models.CloudConfiguration
{
    public class ConfigurationRequest
    {
        public Guid ApplicationId { get; set; }
        public UpdateType UpdateType { get; set; }
        public string ClientAppPublicKey { get; set; }
        public int ClientAppVersion { get; set; }
    }
}
