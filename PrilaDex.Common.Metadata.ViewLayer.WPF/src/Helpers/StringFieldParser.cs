using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    /// <summary>
    /// Parser wpółpracujący z delegatem do dostarczania wartości do utworzenia nowego ciągu zgodnie z szablonem
    /// Dyrektywa { "key" } zostaje zastąpiona przez wynik zwrócony z delegatu
    /// jeżeli szablon zawiera {} to zostanie zwrócony szablon bez zmian (template)
    /// jeżeli delegat zwróci null to zostanie rzucony KeyNotFoundException
    /// ciąg /{ zostanie zastąpiony znakiem {
    /// </summary>
    public class StringFieldParser
    {
        private readonly System.Func<string, string> valueProvider;

        public StringFieldParser(System.Func<string, string> valueProvider)
        {
            this.valueProvider = valueProvider;
        }

        public string Parse(string template)
        {
            if (!template.Contains("{"))
                return template;

            var result = template;

            // The pattern has three alternatives. The first captures {key} when no '/' comes
            // before it. The second is an empty match after '/' in front of an escaped brace. The
            // third matches the closing brace of an escaped /{...}. Only the first alternative
            // fills group 1, so escaped braces are never sent to the provider.
            var matches = Regex.Matches(template, @"(?<!/)\{([^{}]+)\}|(?<=/)(?={[^{}]*})|(?<=/{[^{}]*)}");
            foreach (Match match in matches)
            {
                var fieldKey = match.Groups[1].Value;
                if (!string.IsNullOrEmpty(fieldKey))
                {
                    var value = valueProvider(fieldKey);
                    if (value == null)
                        throw new KeyNotFoundException($"Key '{fieldKey}' not found.");

                    // Replace changes every copy of the match. For example, "{a}-{a}" is replaced
                    // in full on the first pass.
                    result = result.Replace(match.Value, value);
                }
            }

            // Escaped braces are unescaped last, so "/{x}" becomes "{x}".
            return result.Replace(@"/{", @"{");
        }
    }
}
