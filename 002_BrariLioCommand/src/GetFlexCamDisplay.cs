/*
 * Sends GETFLEXCAMDISPLAY for the channel given to the constructor and decodes a reply whose
 * layout depends on its second field, the message type. AnswerString exposes the whole reply after
 * the terminator is removed and before splitting, so it still holds the leading "OK".
 */
using System;

namespace BrariLio.Command
{
    public class GetFlexCamDisplay : Command
    {
        private string channel;
        private string message_type;
        private string par_1;
        private string par_2;
        private string par_3;
        private string choice_num;
        private string[] choice;


        public string Channel
        {
            get { return channel; }
        }

        public string Message_type
        {
            get { return message_type; }
        }

        public string Par_1
        {
            get { return par_1; }
        }

        public string Par_2
        {
            get { return par_2; }
        }

        public string Par_3
        {
            get { return par_3; }
        }

        public string Choice_num
        {
            get { return choice_num; }
        }

        public string[] Choice
        {
            get { return choice; }
        }

        public string AnswerString
        {
            get { return answer; }
        }

        public GetFlexCamDisplay(int ch)
        {
            cmd_name = "GETFLEXCAMDISPLAY";
            channel = ch.ToString();

            send_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            channel = receive_params_array[0];
            message_type = receive_params_array[1];

            // Type "0" carries only channel and type; fields set by an earlier run on the same
            // object keep their old values.
            if (!message_type.Equals("0"))
            {
                par_1 = receive_params_array[2];
                par_2 = receive_params_array[3];
            }

            // Example: "2, 3, a, b, c, 2, x, y" gives type "3", Par_1 "a", Par_2 "b", Par_3 "c"
            // and Choice "x", "y"; types other than "0", "3" and "5" stop after Par_2.
            if (message_type.Equals("3") || message_type.Equals("5"))
            {
                par_3 = receive_params_array[4];
                choice_num = receive_params_array[5];
                choice = new String[Convert.ToInt32(choice_num)];

                for (int i = 0; i < choice.Length; i++)
                {
                    choice[i] = receive_params_array[6 + i];
                }
            }
        }
    }
}
