/*
 * Contract for reading named parameters, wordings and feature flags, switching environment from a
 * parameter map, refreshing asynchronously, and signalling updates through OnConfigurationUpdated.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Utilities.Services.ConfigurationService
{
    public interface IConfigurationService
    {
        event Action OnConfigurationUpdated;
        string GetParameter(string parameterName);
        string GetWording(string wordingName);
        bool GetFeature(string featureName);
        void SwitchEnvironment(Dictionary<string, string> parameters);
        Task Refresh();
    }
}
