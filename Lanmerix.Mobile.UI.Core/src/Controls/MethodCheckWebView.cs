/*
 * Reads browser and screen details from a ScriptableWebView by running small JavaScript snippets
 * and collects them into a DeviceData object. GatherDeviceData awaits each query in turn, and
 * every query goes through RunJs, which turns each raw script result into a trimmed string or an
 * empty string. Three bindable ICommand properties let a page attach completion, timeout and error
 * handlers to the control.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;
using SkiaSharp.Views.Maui;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class MethodCheckWebView : ScriptableWebView
    {
        #region Bindable Properties
        /// <summary>
        /// Backing bindable property so the command can be bound from XAML; with no default given,
        /// it stays null until a binding or setter assigns it.
        /// </summary>
        public static readonly BindableProperty MethodCheckCompletionCommandProperty = BindableProperty.Create(nameof(MethodCheckCompletionCommand),
            typeof(ICommand), typeof(MethodCheckWebView));
        public ICommand MethodCheckCompletionCommand
        {
            get { return (ICommand)GetValue(MethodCheckCompletionCommandProperty); }
            set { SetValue(MethodCheckCompletionCommandProperty, value); }
        }

        public static readonly BindableProperty MethodCheckTimeoutCommandProperty = BindableProperty.Create(nameof(MethodCheckTimeoutCommand),
            typeof(ICommand), typeof(MethodCheckWebView));
        public ICommand MethodCheckTimeoutCommand
        {
            get { return (ICommand)GetValue(MethodCheckTimeoutCommandProperty); }
            set { SetValue(MethodCheckTimeoutCommandProperty, value); }
        }

        public static readonly BindableProperty ErrorOccurredCommandProperty = BindableProperty.Create(nameof(ErrorOccurredCommand),
            typeof(ICommand), typeof(MethodCheckWebView));
        public ICommand ErrorOccurredCommand
        {
            get { return (ICommand)GetValue(ErrorOccurredCommandProperty); }
            set { SetValue(ErrorOccurredCommandProperty, value); }
        }
        #endregion

        #region Processing
        /// <summary>
        /// The queries run one after another in initializer order, not in parallel.
        /// JavaScriptEnabled is set to the literal "true" rather than queried.
        /// </summary>
        public async Task<DeviceData> GatherDeviceData()
        {
            try
            {
                var threatMatrix = new DeviceData
                {
                    BrowserLanguage = await GetBrowserLanguageAsync(),
                    ScreenDepth = await GetScreenDepthAsync(),
                    ScreenHeight = await GetHeightAsync(),
                    ScreenWidth = await GetWidthAsync(),
                    UserAgent = await GetUserAgentAsync(),
                    JavaEnabled = await GetJavaEnabledAsync(),
                    JavaScriptEnabled = "true",
                    BrowserTime = await GetBrowserTimeAsync(),
                    BrowserTimeOffset = await GetBrowserTimeOffsetAsync()
                };

                return threatMatrix;
            }
            catch (Exception exc)
            {
                Logger.Exception(exc);
                return null;
            }
        }

        public Task<string> GetBrowserLanguageAsync()
        {
            // Each snippet defines a named function and then calls it, so the call's value is the
            // script's result. If language is empty, the check returns '' anyway.
            return RunJs("function getBrowserLanguageValue() { var _browserLanguage = window.navigator.language; if(_browserLanguage !== '') return _browserLanguage; return ''; } getBrowserLanguageValue();");
        }

        public Task<string> GetScreenDepthAsync()
        {
            // For numeric values such as colorDepth, the check against '' is always true, so the
            // number itself is returned.
            return RunJs("function getScreenDepthValue() { var _screenDepth =  screen.colorDepth; if(_screenDepth !== '') return _screenDepth; return ''; } getScreenDepthValue();");
        }

        public Task<string> GetHeightAsync()
        {
            return RunJs("function getScreenHeightValue() { var _screenHeight =  screen.height; if(_screenHeight !== '') return _screenHeight; return ''; } getScreenHeightValue();");
        }

        public Task<string> GetWidthAsync()
        {
            return RunJs("function getScreenWidthValue() { var _screenWidth =  screen.width; if(_screenWidth !== '') return _screenWidth; return ''; } getScreenWidthValue();");
        }

        public Task<string> GetJavaEnabledAsync()
        {
            // navigator.javaEnabled() returns a boolean, so the result is the text of true or
            // false, not an empty string.
            return RunJs("function getJavaEnabledValue() { var _isJavaEnabled =  navigator.javaEnabled(); if(_isJavaEnabled !== '') return _isJavaEnabled; return ''; } getJavaEnabledValue();");
        }

        public Task<string> GetUserAgentAsync()
        {
            return RunJs("function getUserAgentValue() { var _userAgent =  navigator.userAgent; if(_userAgent !== '') return _userAgent; return ''; } getUserAgentValue();");
        }

        public Task<string> GetBrowserTimeAsync()
        {
            return RunJs("function getBrowserTimeValue() { var _browserUTCTime =  new Date().toUTCString(); if(_browserUTCTime !== '') return _browserUTCTime; return ''; } getBrowserTimeValue();");
        }

        public Task<string> GetBrowserTimeOffsetAsync()
        {
            // getTimezoneOffset gives minutes behind UTC, so a device at UTC+2 yields -120.
            return RunJs("function getBrowserTimeOffsetValue() { var _browserUTCTimeOffset =  new Date().getTimezoneOffset(); if(_browserUTCTimeOffset !== '') return _browserUTCTimeOffset; return ''; } getBrowserTimeOffsetValue();");
        }

        /// <summary>
        /// Null, empty or whitespace-only results become string.Empty. Any other result is trimmed,
        /// so " 1080 " becomes "1080".
        /// </summary>
        public async Task<string> RunJs(string jsFunc)
        {
            var rawData = await ExecuteJavaScriptWithResultAsync(jsFunc);

            if (string.IsNullOrWhiteSpace(rawData))
            {
                return string.Empty;
            }
            return rawData.Trim();
        }
        #endregion
    }
}
