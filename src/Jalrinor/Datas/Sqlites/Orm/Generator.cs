/*
 * Builds a model's database: its generate infos are the SQL statements of the data text that
 * ships with the game (schema and rows), read once from the Data folder beside the program.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalrinor.Datas.Sqlites.Orm
{
    public class Generator
    {
        private string fileName;
        private string[] generateInfos;

        public Generator(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Each statement ends with a ';' at the end of its line; '--' lines are comments.
        /// </summary>
        public string[] GetGenerateInfos()
        {
            if (generateInfos == null)
            {
                List<string> statements = new List<string>();
                string statement = string.Empty;
                foreach (string line in File.ReadAllLines(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), fileName)))
                {
                    string text = line.Trim();
                    if (text.Length == 0 || text.StartsWith("--"))
                    {
                        continue;
                    }
                    statement += text + "\n";
                    if (text.EndsWith(";"))
                    {
                        statements.Add(statement);
                        statement = string.Empty;
                    }
                }
                generateInfos = statements.ToArray();
            }
            return generateInfos;
        }
    }
}
