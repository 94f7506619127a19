// A stand-in for WMI, which only Windows has. It answers "SELECT * FROM <Class> [WHERE <Property>><number>]" from the file
// that WMI_REPOSITORY names: one instance a line, the class name, then Property=Value pairs separated by spaces;
// a bare Property is null.
// A query it can't parse, or a class with no line in the file, throws ManagementException.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class PropertyData
    {
        public object Value;
    }

    public class ManagementObject
    {
        public Dictionary<string, PropertyData> Properties = new Dictionary<string, PropertyData>();
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObjectSearcher
    {
        private string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            Match match = Regex.Match(query, @"^select \* from (\w+)( where (\w+)>(\d+))?$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new ManagementException("Invalid query");
            }
            string path = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
            ManagementObjectCollection found = new ManagementObjectCollection();
            bool known = false;
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || !words[0].Equals(match.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                known = true;
                ManagementObject obj = new ManagementObject();
                for (int i = 1; i < words.Length; i++)
                {
                    string[] pair = words[i].Split('=', 2);
                    obj.Properties[pair[0]] = new PropertyData { Value = pair.Length > 1 ? pair[1] : null };
                }
                if (!match.Groups[2].Success || obj.Properties.TryGetValue(match.Groups[3].Value, out PropertyData data)
                    && long.TryParse((string)data.Value, out long number) && number > long.Parse(match.Groups[4].Value))
                {
                    found.Add(obj);
                }
            }
            if (!known)
            {
                throw new ManagementException("Invalid class");
            }
            return found;
        }
    }
}
