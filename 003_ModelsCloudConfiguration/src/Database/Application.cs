/*
 * Maps one application-and-environment row of the Applications table in the CloudConfiguration
 * schema. It owns its configuration, feature and wording lists, each paired with its own integer
 * version counter, plus a public and private key string pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace Models.CloudConfiguration.Database
{
    [Table("Applications", Schema = "CloudConfiguration")]
    public class Application
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Guid Id { get; set; }

        /// <summary>
        /// Both Id and ApplicationId carry the database-generated attribute, while Id alone is the
        /// key.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Guid ApplicationId { get; set; }

        public string ApplicationName { get; set; }

        public string Environment { get; set; }

        public List<Configuration> Configurations { get; set; }
        public int VersionConfiguration { get; set; }
        public List<Feature> Features { get; set; }
        public int VersionFeature { get; set; }
        public List<Wording> Wordings { get; set; }
        public int VersionWording { get; set; }

        public string PublicKey { get; set; }
        public string PrivateKey { get; set; }

        /// <summary>
        /// Computed and read-only, so it is never stored. For example, name "Shop" with environment
        /// "Prod" gives "Shop-Prod", and a null environment concatenates as empty, giving "Shop-".
        /// </summary>
        public string DisplayName
        {
            get { return ApplicationName + "-" + Environment; }
        }
    }
}
