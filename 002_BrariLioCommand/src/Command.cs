/*
 * Base for every device command. A subclass sets cmd_name and the array sizes, fills
 * send_params_array in CollectParams and reads receive_params_array in DecodeAns, while
 * ExecuteCommand drives send, receive and decode through TcpCom's static methods. Each reply's
 * comma-separated fields replace receive_params_array, so the sizes set in constructors hold only
 * until the first reply. Subclasses that expect several reply lines call ReceiveAns again from
 * inside DecodeAns.
 */
using BrariLio.Debugging;
using BrariLio.TcpConnect;
using System;
using System.Runtime.CompilerServices;

namespace BrariLio.Command
{
    public abstract class Command
    {
        protected string cmd_name;
        protected string answer;

        public string Generated_error //messaggio di errore ricevuto
        {
            get { return cmd_name + " - " + generated_error; }
        }


        public string Generated_error_code //codice di errore ricevuto
        {
            get { return generated_error; }
        }


        protected string[] send_params_array;
        protected string[] receive_params_array;
        protected string generated_error = "NONE";
        protected string initiator = "OK ";
        protected bool hide_params_in_log = false;

        public string Initiator
        {
            get { return initiator; }
            set { initiator = value; }
        }
        private bool isBridge = false;

        public bool IsBridge
        {
            get { return isBridge; }
            set { isBridge = value; }
        }

        public Command()
        {

        }


        /// <summary>
        /// Synchronized on a static method locks on the Command type, so two threads calling
        /// ExecuteCommand cannot interleave their send and receive steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)] //evita il multithreading in questa funzione
        public static bool ExecuteCommand(Command obj)
        {
            if (obj.IsBridge)
            {
                // The prefix is written into cmd_name itself, so later log lines and
                // Generated_error carry it too.
                obj.cmd_name = "BRIDGE " + obj.cmd_name;
            }

            obj.SendCommand();
            bool res = obj.ReceiveAns();
            if (res)
            {
                obj.DecodeAns();
            }
            return res;
        }

        protected void SendCommand()
        {
            CollectParams();

            string msg;

            // Send_params_array needs at least one slot even for commands without parameters; when
            // its first entry is null or empty the bare name is sent and later entries are
            // dropped. Example: FILEDELETE with "a.ts" and "1" becomes "FILEDELETE a.ts, 1" plus
            // the terminator.
            if (!string.IsNullOrEmpty(send_params_array[0]))
            {
                msg = string.Join(", ", send_params_array);
                msg = cmd_name + " " + msg + TcpCom.Terminator;
            }
            else
                msg = cmd_name + TcpCom.Terminator;

            Debugger.ManageEvent("Command sent: " + (hide_params_in_log ? cmd_name : msg.TrimEnd('\r', '\n')), 2);
            TcpCom.SendMessage(msg);
        }

        protected bool ReceiveAns()
        {
            answer = TcpCom.ReceiveMessage();
            if (String.IsNullOrEmpty(answer))
                return false;

            answer = answer.Replace(TcpCom.Terminator, "");

            // Any reply containing ERROR fails the command and is kept whole as the error code; an
            // empty reply returns false earlier and leaves generated_error as it was.
            if (answer.Contains("ERROR"))
            {
                generated_error = answer;
                Debugger.ManageEvent("Answer to command " + GetType().Name.ToUpper() + ": " + answer.TrimEnd('\r', '\n'), 1);
                return false;

            }
            else
                generated_error = "NONE";


            receive_params_array = StrSplit(answer, ',');
            Debugger.ManageEvent("Answer to command " + GetType().Name.ToUpper() + ": " + (hide_params_in_log ? "OK" : answer.TrimEnd('\r', '\n')), 2);
            return true;
        }

        protected virtual void CollectParams()
        {
        }

        protected virtual void DecodeAns()
        {
        }

        /// <summary>
        /// Removes "OK" from the first field and leading spaces from every field: "OK 3, a, b"
        /// gives "3", "a", "b".
        /// </summary>
        public static string[] StrSplit(string inputStr, char separator)
        {
            string[] Out_str = inputStr.Split(separator);
            if (Out_str[0].Contains("OK"))
                Out_str[0] = Out_str[0].Replace("OK", "");

            for (int i = 0; i < Out_str.Length; i++)
                Out_str[i] = Out_str[i].TrimStart();
            return Out_str;
        }
    }
}
