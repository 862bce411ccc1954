using System;
using System.Collections.Generic;

namespace AMSVendingMachine
{
    /// <summary>
    /// Parses a controller reply: first line "code*count[*text]", then one element per following
    /// line.
    /// </summary>
    public class AMSResponse
    {
        public AMSResponse(string responseString)
        {
            // Remove the STX
            responseString = responseString.Remove(0, 1);
            LineElements = new List<string>();
            ParseString(responseString);
        }

        public int ResponseCode { get; private set; }
        public string FreeFormString { get; private set; }
        public List<string> LineElements { get; private set; }


        private void ParseString(string responseString)
        {
            // we should now have a CR/LF separated response
            var lines = responseString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var responseCodeInfo = lines[0].Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries); // The Response code is on the first line!

            int responseCode;
            if (int.TryParse(responseCodeInfo[0], out responseCode))
                ResponseCode = responseCode;
            else
                ResponseCode = -1;

            int lineCount = 1;
            // A first line with no '*' field throws here; the count only acts as a flag, and all
            // later lines are kept whatever it says.
            if (int.TryParse(responseCodeInfo[1], out lineCount)) // This is the count of elements after the packet number.
            {
                if (lineCount > 0)
                {
                    for (int i = 1; i < lines.Length; i++) // the lines after the response code line are the response line elements...C.
                    {
                        LineElements.Add(lines[i]);
                    }
                }
            }

            if (responseCodeInfo.Length > 2) // Sometimes, there's a freeform string...
                FreeFormString = responseCodeInfo[2];
        }
    }
}
