/*
 * Sends raw printer commands to a network printer. It opens a TCP connection, by default on port
 * 9100, and writes the same text once per copy.
 */
using System;
using System.Net.Sockets;
using System.IO;

namespace MiteMex
{

    public class Label_Printer
    {
        public Label_Printer()
        {
        }

        public static void Print(string IPAddress, string PrintCode, int Copies = 1, int Port = 9100)
        {
            try
            {
                using TcpClient tcpClient = new TcpClient();
                tcpClient.Connect(IPAddress, Port);
                using StreamWriter streamWriter = new StreamWriter(tcpClient.GetStream());

                // A copy count of zero or less still connects but writes nothing; each copy is
                // flushed before the next.
                for (int x = 1; x <= Copies; x++)
                {
                    streamWriter.Write(PrintCode);
                    streamWriter.Flush();
                }
                streamWriter.Close();
                tcpClient.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
