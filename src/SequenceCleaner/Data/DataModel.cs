/*
 * Cleans a text data file line by line using rules read from Config.txt in the current working
 * directory. The constructor loads the rules and then the raw lines, so a missing file makes
 * construction throw FileNotFoundException. process must then run to fill the output list, which
 * getProcessedData hands out directly and getDestinationFileName names. Each line may yield a
 * header built around the first config rule, a replacement text from the first substitution whose
 * source it contains, or the line itself unless it is blank or matches a removal rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SequenceCleaner.Data {
    class DataModel {
        String inFileName;
        /// <summary>
        /// Stays empty until getDestinationFileName builds the name and caches it here.
        /// </summary>
        String outFileName = string.Empty;

        String configFileName = @"Config.txt";

        /// <summary>
        /// First non-blank, non-comment config line; process turns every data line containing it
        /// into a header.
        /// </summary>
        String gene_term = "";
        /// <summary>
        /// Raw data lines in file order, without their line endings; Count and getOriginalTextAt
        /// read from this list.
        /// </summary>
        private List<string> ori_dataList = new List<string>();
        /// <summary>
        /// Output pieces built by process. Kept and header lines carry their own \r\n, so writers
        /// concatenate them without separators. The list is never cleared, so each call of process
        /// appends another full set.
        /// </summary>
        private List<string> filtered_dataList = new List<string>();

        List<string> remove_list = new List<string>();
        Dictionary<string, string> replace_dic = new Dictionary<string, string>();
        /// <summary>
        /// Parallel lists: index i of replace_list_from pairs with index i of replace_list_to. They
        /// are kept in config order, so the earliest matching rule wins.
        /// </summary>
        List<string> replace_list_from = new List<string>();
        List<string> replace_list_to = new List<string>();

        public DataModel(String in_file_name) {
            this.inFileName = in_file_name;

            readConfigFile();
            readDataFile();
        }

        public String getSourceFileName() {
            return this.inFileName;
        }

        public String getDestinationFileName() {
            // Worked example: "C:\data\seq.txt" splits into "C:", "data" and "seq.txt". The name
            // becomes "seq_cleaned.txt", and the parts rejoin to "C:\data\seq_cleaned.txt". A name
            // without a dot, such as "readme", becomes "readme_cleaned".
            if (outFileName == null || outFileName.Equals(string.Empty))
            {
                String path = getSourceFileName();
                String[] path_parts = path.Split(new Char[]{'\\'});
                String fn = path_parts[path_parts.Length - 1];
                String[] fn_parts = fn.Split(new Char[] { '.' });
                String new_fn = fn_parts.Length > 1 ? fn_parts[0] + "_cleaned." + fn_parts[1] : fn + "_cleaned";
                path_parts[path_parts.Length - 1] = new_fn;
                new_fn = string.Empty;
                for (int i = 0; i < path_parts.Length - 1; i++)
                {
                    new_fn = new_fn + path_parts[i] + "\\";
                }
                new_fn = new_fn + path_parts[path_parts.Length - 1];
                outFileName = new_fn;
            }
            return outFileName;
        }

        public int Count {
            get { return ori_dataList.Count; }
        }

        /// <summary>
        /// Indexes past the end return the "&lt;Empty&gt;" placeholder instead of throwing.
        /// </summary>
        public String getOriginalTextAt(int i) {
            if (ori_dataList != null && i < ori_dataList.Count)
            {
                return ori_dataList[i];
            }
            return "<Empty>";
        }

        /// <summary>
        /// The first non-blank, non-comment line becomes the gene term and is also parsed as a rule.
        /// Lines with "&lt;=&gt;" are substitutions, all others are lines to drop.
        /// </summary>
        public void readConfigFile() {
            bool front_flag = false;
            try {
                // The config is looked up in the process's current working directory, not beside
                // the data file.
                configFileName = Directory.GetCurrentDirectory() + "\\"+ configFileName;
				FileStream c_fs = new FileStream(configFileName, FileMode.Open);
                StreamReader c_sr = new StreamReader(c_fs);

                try {
                    string str = string.Empty;
                    while ((str = c_sr.ReadLine()) != null) {
                        // A blank line that is not the first rule becomes an empty removal rule,
                        // which drops blank data lines by exact match.
                        if (!str.StartsWith("#"))
                        {
                            if (front_flag == false && str != string.Empty) {
                                front_flag = true;
                                gene_term = str;
                            }
                            if (str.Contains("<=>"))
                            {
                                // "^n" in the config stands for a line break, so replacement texts
                                // can end or span lines. Only the text between the first and
                                // second "<=>" is used as the replacement.
                                str = str.Replace("^n", "\n");
                                string[] word = str.Split(new string[1] { "<=>" }, StringSplitOptions.None);

                                if (word[0].Contains('*'))
                                {
                                }
                                else
                                {
                                    // A repeated source text keeps both rules; the first still wins.
                                    replace_dic[word[0]] = word[1];
                                    replace_list_from.Add(word[0]);
                                    replace_list_to.Add(word[1]);
                                }
                            }
                            else {
                                remove_list.Add(str);
                            }
                        }
                    }

                }
                finally {
                    c_sr.Close();
                    c_fs.Close();
                }
            }
            catch(FileNotFoundException e) {
                // Only a missing file is handled here, and it is rethrown. The constructor
                // therefore fails, and the Filter menu handler shows the message.
                Console.Write("Error: " + e.Message);
                throw e;
            }
        }

        public void readDataFile() {
            try {
                FileStream fs = new FileStream(inFileName, FileMode.Open);
                StreamReader sr = new StreamReader(fs);

                try {
                    String str = string.Empty;
                    while ((str = sr.ReadLine()) != null)
                    {
                        // ReadLine strips the line ending, so process adds "\r\n" back to each
                        // line it keeps.
                        ori_dataList.Add(str);
                    }


                }
                finally {
                    sr.Close();
                    fs.Close();
                }
            }
            catch (FileNotFoundException e) {
                Console.Write("Error: " + e.Message);
                throw e;
            }
        }

        public void process()
        {
            string saveGeneTerm = string.Empty;

            for (int i = 0; i < ori_dataList.Count; i++ )
            {
                string data = ori_dataList[i];

                // With gene term "gene", the line "xx gene A1" gives ">gene A1\r\n", taken from
                // the first occurrence onward. The same line is still checked against the rules
                // below, so it can add a second piece.
                if (data.Contains(gene_term))
                {
                    int n = data.IndexOf(gene_term);
                    saveGeneTerm = data.Substring(n);
                    saveGeneTerm = ">" + saveGeneTerm+"\r\n"; 
                    filtered_dataList.Add(saveGeneTerm);
                  
                }


                // saveGeneTerm is reused as the out value here. A matched line is replaced whole
                // by the target text with no line break added; a "^n" in the rule supplies one.
                if (isReplacableTerm(data, out saveGeneTerm))
                {
                    filtered_dataList.Add(saveGeneTerm);
                }
                else if (!isInRemoveList(data) && !data.Equals(""))
                {
                    // Lines that are blank or match a removal rule are dropped; every other line
                    // is kept with a Windows line ending.
                    filtered_dataList.Add(data + "\r\n");

                }
            }
        }

        private bool isReplacableTerm(string ori_str, out string replacing_term)
        {
            for (int i = 0; i < replace_list_from.Count; i++)
            {
                // This is a substring test, not a whole-line match: rule "abc<=>X" turns
                // "123abc456" into just "X".
                if (ori_str.Contains(replace_list_from[i]))
                {
                    replacing_term = replace_list_to[i];
                    return true;
                }
            }
            replacing_term = string.Empty;
            return false;
        }

        private bool isInRemoveList(String str) {
            for (int i = 0; i < remove_list.Count; i++) {
                // Exact match comes first. A '*' rule such as "ab*" equals a data line only if
                // that line literally contains the star.
                if (str.Equals(remove_list[i])) {
                    return true;
                }
                // For a '*' rule, only the text before the first '*' after any leading '*' is
                // checked, as a substring anywhere in the line. "ab*" drops any line containing "ab".
                if (remove_list[i].Contains('*'))
                {
                    string s = remove_list[i];
                    string[] token = s.TrimStart('*').Split(new Char[] {'*'});
                    if (str.Contains(token[0]))
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        private string replacedItem(int i, String str) {
            return replace_dic[str];
        }

        public List<string> getProcessedData() {
            return filtered_dataList;
        }
    }
}
