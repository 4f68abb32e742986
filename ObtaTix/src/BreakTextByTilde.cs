/*
 * Splits a string at each '~' into a list of pieces, keeping an empty piece between adjacent
 * tildes and dropping an empty tail.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ObtaTix
{
    class BreakTextByTilde
    {
        static string str;
        static internal List<string> getStringBrokeByTilde(string TextToBreak)
        {
            List<String> StringList = new List<string>();

            StringBuilder sb = new StringBuilder();

            // A null TextToBreak makes the foreach throw, and an empty one returns an empty list.
            foreach (char c in TextToBreak)
            {
                if (c == '~')
                {
                    str = sb.ToString();
                    StringList.Add(str);
                    sb = new StringBuilder();
                    continue;
                }
                sb.Append(c);
            }
            // Only a non-empty tail is added, so "a~~b~" yields "a", "", "b", and a trailing tilde
            // adds nothing.
            if (sb.Length > 0)
            {
                str = sb.ToString();
                StringList.Add(str);
            }

            return StringList;
        }
    }
}
