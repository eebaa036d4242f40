using System;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;

namespace Lanmerix.Mobile.UI.Core.Backdoors
{
    public abstract class Backdoor
    {
        public static readonly string OK = "OK";

        /// <summary>
        /// Applies the mock scenario the json names, with its values, through the mock build's
        /// scenario applier: {"Scenario":"UnderMaintenance"} or {"Scenario":"SetMockAccount","Account":2}.
        /// Anything but OK is a failure.
        /// </summary>
        public static string ExecuteFromJson(string json)
        {
            // UI.Core does not reference MockApi: the applier and the scenario are found by name, so
            // an app without the mock build's applier answers as before.
            var applierType = Type.GetType("Lanmerix.Mobile.MockApi.IScenarioApplier, Lanmerix.Mobile.MockApi");
            dynamic applier = applierType == null ? null : App.Services.GetService(applierType);
            if (applier == null)
                return "Error: Tried to execute back door, but not built for Mock API";
            try
            {
                var request = JObject.Parse(json);
                applier.Apply((dynamic)request.ToObject(applierType.Assembly.GetType("Lanmerix.Mobile.MockApi.Scenarios." + request.Value<string>("Scenario"), true)));
                return OK;
            }
            catch (Exception e)
            {
                return "Error: " + e.Message;
            }
        }
    }
}
