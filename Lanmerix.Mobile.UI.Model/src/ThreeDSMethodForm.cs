/*
 * Builds an HTML page with a form of hidden fields that POSTs to a given URL, plus a script that
 * submits the form as soon as the page loads.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Lanmerix.Mobile.UI.Model
{
    public static class ThreeDSMethodForm
    {
        private const string htmlPostFormHead =
        "<!DOCTYPE html>\r\n<html><head><meta charset='utf-8' /><form action=\"$ACTION$\" enctype=\"application/x-www-form-urlencoded\" method=\"POST\" id=\"threeDSv2\">";

        private const string htmlPostFormFooter =
            @"</form></body></html><script type=""text/javascript"">document.getElementById('threeDSv2').submit();</script>";

        private const string htmlPostField = @"<input type=""hidden"" name=""$NAME$"" value=""$VALUE$"" />";

        public static string Build(string actionUrl, IDictionary<string, string> formFields)
        {
            // The action URL and every field name and value are HTML-encoded before going into the
            // templates. An empty dictionary yields a form with no inputs, and fields appear in
            // the dictionary's enumeration order.
            var stringBuilder = new StringBuilder(htmlPostFormHead.Replace("$ACTION$", WebUtility.HtmlEncode(actionUrl)));

            foreach (var field in formFields)
                stringBuilder.AppendLine(htmlPostField
                    .Replace("$NAME$", WebUtility.HtmlEncode(field.Key))
                    .Replace("$VALUE$", WebUtility.HtmlEncode(field.Value)));

            stringBuilder.AppendLine(htmlPostFormFooter);

            return stringBuilder.ToString();
        }
    }
}
