using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace priverix.Tests
{
    /// <summary>
    /// Speaks HTTP to the started application as a browser does: it keeps the session cookie,
    /// follows redirects, and posts a page's form back with its fields and the button pressed.
    /// </summary>
    public class Browser
    {
        public const string Body = "ctl00$ContentPlaceHolderBody$";
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });

        public string Path;
        public string Html;
        public List<string> Redirects = new List<string>();
        private string raw;

        public Browser Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1:8080" + path));
        }

        /// <summary>
        /// Posts the form back as the press of a button, or as a postback event of a control when
        /// an argument is given: fields are named by their IDs on the master page's body.
        /// </summary>
        public Browser Post(string target, string argument = null, params (string Id, string Value)[] fields)
        {
            Dictionary<string, string> form = Form();
            if (argument == null)
                form[Body + target] = "";
            else
            {
                form["__EVENTTARGET"] = Body + target;
                form["__EVENTARGUMENT"] = argument;
            }
            foreach (var field in fields)
                form[Body + field.Id] = field.Value;
            return Send(new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1:8080" + Path) { Content = new FormUrlEncodedContent(form) });
        }

        /// <summary>
        /// A partial postback of UpdatePanel1 by a button; answers the raw delta text.
        /// </summary>
        public string PostAsync(string button, params (string Id, string Value)[] fields)
        {
            Dictionary<string, string> form = Form();
            form["ctl00$ScriptManagerBody"] = Body + "UpdatePanel1|" + Body + button;
            form["__ASYNCPOST"] = "true";
            form[Body + button] = "";
            foreach (var field in fields)
                form[Body + field.Id] = field.Value;
            var request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1:8080" + Path) { Content = new FormUrlEncodedContent(form) };
            request.Headers.Add("X-MicrosoftAjax", "Delta=true");
            return client.Send(request).Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// The value of a text box, or the selected value of a list.
        /// </summary>
        public string Value(string id)
        {
            Form().TryGetValue(Body + id, out string value);
            return value;
        }

        private Browser Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.Send(request);
            Path = request.RequestUri.AbsolutePath;
            raw = response.Content.ReadAsStringAsync().Result;
            Html = WebUtility.HtmlDecode(raw);
            if (response.StatusCode != HttpStatusCode.Found)
                return this;
            Redirects.Add(response.Headers.Location.OriginalString);
            return Get(response.Headers.Location.OriginalString);
        }

        private Dictionary<string, string> Form()
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(raw, "<input [^>]*>"))
            {
                string type = Attribute(input.Value, "type");
                if (type == "submit" || ((type == "radio" || type == "checkbox") && !input.Value.Contains("checked")))
                    continue;
                form[Attribute(input.Value, "name")] = Attribute(input.Value, "value") ?? "";
            }
            foreach (Match select in Regex.Matches(raw, "<select [^>]*>.*?</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(select.Value, "<option [^>]*>").Select(option => option.Value).ToList();
                string selected = options.FirstOrDefault(option => option.Contains("selected")) ?? options.FirstOrDefault();
                form[Attribute(select.Value, "name")] = selected == null ? "" : Attribute(selected, "value");
            }
            return form;
        }

        private static string Attribute(string tag, string name)
        {
            Match match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value) : null;
        }
    }
}
