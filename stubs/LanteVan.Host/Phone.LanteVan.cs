// Stands in for LanteVan.Droid's own part of the Android head: the platform services the app asks of
// DependencyService, and the cloud configuration address pointed at the local server (LANTEVAN_SERVER).
using System;
using LanteVan.Services;
using Utilities.Services.ConfigurationService;
using Utilities.Services.CookiesService;
using Xamarin.Forms;

namespace LanteVan.Host
{
    public partial class Phone
    {
        partial void PrepareApp()
        {
            var server = Environment.GetEnvironmentVariable("LANTEVAN_SERVER") ?? "http://127.0.0.1:5080";
            CloudConfigurationService.ConfigurationUrl = server.TrimEnd('/') + "/api/Configuration/GetConfigurations";
            DependencyService.RegisterSingleton<IKeyBoard>(new KeyBoard());
            DependencyService.RegisterSingleton<ICookiesService>(new Cookies(this));
        }

        // The soft keyboard: this host shows none.
        class KeyBoard : IKeyBoard
        {
            public void HideKeyboard() { }
        }

        // The WebView's cookies, kept by this host.
        class Cookies : ICookiesService
        {
            readonly Phone _phone;

            public Cookies(Phone phone) => _phone = phone;

            public void ClearAllCookies() => _phone.ClearCookies();
        }
    }
}
