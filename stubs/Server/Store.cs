// Stand-in for the web service's database: the tables of seed.json, held in memory while the server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class Store
    {
        public readonly Dictionary<string, List<JObject>> Tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Labels = new List<string>();

        /// <summary>Loads the seed; a date written "today", "today+n" or "today-n" is that day at midnight.</summary>
        public Store(string seedFile)
        {
            JObject seed = JObject.Parse(File.ReadAllText(seedFile));
            foreach (JProperty table in seed.Properties())
                Tables[table.Name] = table.Value.Children<JObject>().ToList();
            foreach (JValue value in seed.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String).ToList())
            {
                Match m = Regex.Match((string)value, @"^today([+-]\d+)?$");
                if (m.Success) value.Value = DateTime.Today.AddDays(m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 0);
            }
        }

        public List<JObject> this[string table] => Tables[table];

        public JObject Find(string table, Func<JObject, bool> match) => Tables[table].FirstOrDefault(match);

        public JObject ById(string table, Guid id) => Find(table, r => Id(r) == id);

        public static Guid Id(JObject r) => G(r, "ID");
        public static Guid G(JObject r, string field) => r[field] == null || r[field].Type == JTokenType.Null ? Guid.Empty : (Guid)r[field];
        public static decimal D(JObject r, string field) => r[field] == null || r[field].Type == JTokenType.Null ? 0 : (decimal)r[field];
        public static JToken Num(decimal d) => d == decimal.Truncate(d) ? new JValue((long)d) : new JValue(d);
        public static DateTime? T(JObject r, string field) => r[field] == null || r[field].Type == JTokenType.Null ? null : (DateTime?)r[field];

        /// <summary>Inserts a record with a new ID (and the next number in numberField) or updates the one with its ID.</summary>
        public JObject Save(string table, string body, string numberField = null)
        {
            JObject record = JObject.Parse(body);
            JObject existing = Id(record) == Guid.Empty ? null : ById(table, Id(record));
            if (existing == null)
            {
                if (Id(record) == Guid.Empty) record["ID"] = Guid.NewGuid();
                if (numberField != null && (record[numberField] == null || (long)record[numberField] == 0))
                    record[numberField] = NextNumber(table, numberField);
                Tables[table].Add(record);
                return record;
            }
            existing.Merge(record, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Merge });
            return existing;
        }

        public long NextNumber(string table, string numberField) => Tables[table].Select(r => (long?)r[numberField] ?? 0).DefaultIfEmpty(0).Max() + 1;

        public JObject Status(string code, string type) => Find("Status", s =>
            string.Equals((string)s["Code"], code, StringComparison.OrdinalIgnoreCase) && string.Equals((string)s["Type"], type, StringComparison.OrdinalIgnoreCase));

        public string StatusCode(Guid id) => (string)ById("Status", id)?["Code"];
    }
}
