/*
 * Returns localized text for a table and key. Each table is loaded on first use from an embedded
 * resource of this assembly and cached. An unknown key returns the key itself.
 */
using System.Collections.Generic;
using System.IO;

namespace ElleLia.Helpers
{
    public static class LocalizationManager
    {
        private static readonly Dictionary<string, Dictionary<string, string>> _tables = new Dictionary<string, Dictionary<string, string>>();

        public static string GetLocalizedText(string p_table, string p_key)
        {
            if (!_tables.TryGetValue(p_table, out Dictionary<string, string> table))
                _tables[p_table] = table = LoadTable(p_table);

            return table.TryGetValue(p_key, out string text) ? text : p_key;
        }

        private static Dictionary<string, string> LoadTable(string p_table)
        {
            var table = new Dictionary<string, string>();
            using Stream stream = typeof(LocalizationManager).Assembly.GetManifestResourceStream(p_table);
            using var reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int separator = line.IndexOf(';');
                // Lines split at the first semicolon, so 'a;b;c' maps a to 'b;c'. Lines with no
                // semicolon, or starting with one, are skipped, and a later duplicate key wins.
                if (separator > 0)
                    table[line.Substring(0, separator)] = line.Substring(separator + 1);
            }

            return table;
        }
    }
}
