/*
 * Reads and writes single keys in an INI-style text file by loading the whole file, editing the
 * matching line in memory and rewriting it. GetINI and PutINI both go through INICommon, which
 * splits the text on CRLF, finds the section header, then the key inside that section. Every
 * change, including a read that fills in a default, is saved by WriteArray, which recreates the
 * file from the edited line array.
 */
using System;
using System.IO;

namespace PACRunMode
{
    partial class Form1
    {
        public class ZL_INI
        {
            /// <summary>
            /// strValue travels in INICommon's Default parameter; nothing is returned, so a missing
            /// file is reported only by a message box and a missing section not at all.
            /// </summary>
            public void PutINI(string strSection, string strKey, string strValue, string strFilePath)
            {
                INICommon(false, strSection, strKey, strValue, strFilePath);
            }

            /// <summary>
            /// Returns the trimmed value, or strDefault when the file, section or key is missing or
            /// the value is empty; the last two cases also write strDefault into the file.
            /// </summary>
            public string GetINI(string strSection, string strKey, string strDefault, string strFilePath)
            {
                return INICommon(true, strSection, strKey, strDefault, strFilePath);
            }

            private string[] Split(string input, string pattern)
            {
                // The pattern is a regular expression; '=' and CRLF match literally, but
                // metacharacters such as '.' or '[' would need escaping.
                return System.Text.RegularExpressions.Regex.Split(input, pattern);
            }

            private void AppendToFile(string strPath, string strContent)
            {
                FileStream fs = new FileStream(strPath, System.IO.FileMode.Append);
                StreamWriter writer = new StreamWriter(fs, System.Text.Encoding.Default);
                writer.BaseStream.Seek(0, SeekOrigin.End);
                writer.WriteLine(strContent);
                writer.Flush();
                writer.Close();

                fs.Close();
            }

            /// <summary>
            /// Every line is written trimmed, so indentation from the original file is lost, and
            /// blank lines are skipped. The file is truncated first, so no old text remains.
            /// </summary>
            private void WriteArray(string strPath, string[] strContent)
            {
                FileStream fs = new FileStream(strPath, System.IO.FileMode.Create);
                StreamWriter writer = new StreamWriter(fs, System.Text.Encoding.Default);
                // CRLF matches the separator INICommon splits on, so a rewritten file parses the
                // same way.
                writer.NewLine = "\r\n";
                writer.BaseStream.Seek(0, SeekOrigin.Begin);

                for (int i = 0; i < strContent.Length; i++)
                {
                    if (strContent[i].Trim() != "")
                    {
                        writer.WriteLine(strContent[i].Trim());
                    }
                }

                writer.Flush();
                writer.Close();

                fs.Close();
            }

            private string INICommon(bool isRead, string ApplicationName, string KeyName, string Default, string FileName)
            {
                string strSection = "[" + ApplicationName + "]";
                string content;

                try
                {
                    if (!File.Exists(FileName))
                    {
                        System.Windows.Forms.MessageBox.Show("Load File Failed !!");
                        return Default;
                    }

                    StreamReader astream = new StreamReader(FileName, System.Text.Encoding.Default);
                    content = astream.ReadToEnd();
                    astream.Close();
                }
                catch (System.Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Load File Failed !!");
                    return Default;
                }

                // Only CRLF separates lines; a file with bare LF endings comes back as a single
                // element.
                string[] lines = Split(content, "\r\n");
                int i = 0;

                //寻找section
                for (; i < lines.Length; i++)
                {
                    string linestr = lines[i].Trim();

                    // Lines starting with ';' are comments; after trimming, the header must match
                    // exactly, including case and brackets.
                    if (linestr.Length == 0 || ';' == linestr[0])
                    {
                        continue;
                    }

                    if (strSection == linestr)
                    {
                        break;
                    }
                }

                // A missing section returns Default without writing, so PutINI cannot create a
                // section.
                if (i >= lines.Length)
                {
                    return Default;
                }

                // start is the first line after the section header. A key not found in the section
                // is inserted right after the header.
                i++;
                int start = i;

                //寻找key
                for (; i < lines.Length; i++)
                {
                    string linestr = lines[i].Trim();

                    if (linestr.Length == 0 || ';' == linestr[0])
                    {
                        continue;
                    }

                    // A new header ends the section, so keys are searched only inside it.
                    if ('[' == linestr[0])
                    {
                        break;
                    }

                    string[] split = Split(linestr, "=");

                    // A line with more than one '=' splits into three or more parts and is
                    // skipped; e.g. Key=a=b never matches Key, so a write would insert a second
                    // Key line.
                    if (split != null && split.Length == 2)
                    {
                        string s = split[0].Trim();
                        string v = split[1].Trim();

                        if (s == KeyName)
                        {
                            if (isRead)
                            {
                                if (v.Length == 0)
                                {
                                    // An empty value on read is filled with Default and saved, so
                                    // the next read returns it.
                                    lines[i] = split[0].Trim() + "=" + Default;
                                    WriteArray(FileName, lines);
                                    return Default;
                                }
                                else
                                {
                                    return v;
                                }
                            }
                            else
                            {
                                lines[i] = split[0].Trim() + "=" + Default;
                                WriteArray(FileName, lines);
                                return Default;
                            }
                        }
                    }
                }

                // The new line is joined to the header element with an embedded CRLF; WriteArray
                // trims only the ends of each element, so it is written as its own line after the
                // header.
                lines[start - 1] = lines[start - 1] + "\r\n" + KeyName + "=" + Default;
                WriteArray(FileName, lines);
                return Default;
            }
        }
    }
}
