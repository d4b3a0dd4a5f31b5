// Stand-in for the Microsoft Word letter merge: writes the letter as a text file in the temp folder and prints its path.
using System;
using System.IO;
using System.Text.RegularExpressions;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Library.ClientLibrary
{
    public class MSWordDocument
    {
        /// <summary>
        /// Fills each {Property} placeholder of the template body with that property of the item
        /// (unknown ones stay as they are) and returns the path of the letter.
        /// </summary>
        public string Populate(MSWordTemplateLong template, IEntityItem item)
        {
            string letter = Regex.Replace(template.Body ?? string.Empty, @"\{(\w+)\}",
                m => item.GetType().GetProperty(m.Groups[1].Value)?.GetValue(item)?.ToString() ?? m.Value);
            string path = Path.Combine(Path.GetTempPath(), "Letter-" + item.Id + ".txt");
            File.WriteAllText(path, letter);
            Console.WriteLine("Letter \"" + template.Name + "\" for " + item.Name + " written to " + path);
            return path;
        }
    }
}
