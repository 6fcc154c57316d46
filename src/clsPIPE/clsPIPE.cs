using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;

namespace clsPIPE
{
    public class Main
    {
        /// <summary>
        /// Sends one line to the broker and reads one line back. nRetLi is the answer split on tabs.
        /// </summary>
        public static bool SendMessageToPipe(string szPipeName, int dwTimeOut, string szMessage, ref string szRetVal, ref List<string> nRetLi)
        {
            szRetVal = "";
            nRetLi = new List<string>();
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", szPipeName, PipeDirection.InOut))
                {
                    pipe.Connect(dwTimeOut);

                    StreamWriter writer = new StreamWriter(pipe);
                    StreamReader reader = new StreamReader(pipe);
                    writer.WriteLine(szMessage);
                    writer.Flush();

                    szRetVal = reader.ReadLine() ?? "";
                }
                nRetLi = szRetVal.Split('\t').ToList();
                return true;
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile(string.Format("Exception on SendMessageToPipe. Pipe={0} Error={1}", szPipeName, ex.Message), clsLog.main.LogType.Error);
                return false;
            }
        }
    }
}
