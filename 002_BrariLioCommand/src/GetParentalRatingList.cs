/*
 * Downloads a channel's parental-rating list one entry at a time. DecodeAns reads the entry count
 * from the first reply, then receives one further answer per entry and copies its channel,
 * position and rating into a ListPosDetail. GetXmlString turns the ratings into a comma-separated
 * row of caller-chosen length.
 */
using System;


namespace BrariLio.Command
{
    public class GetParentalRatingList : Command
    {
        private string channel;
        private byte progNum;

        private BrariLio.Configuration.ListPosDetail[] ratingList;

        public byte ServiceNum
        {
            get { return progNum; }
        }

        public BrariLio.Configuration.ListPosDetail[] PositionCluster
        {
            get { return ratingList; }
        }

        public GetParentalRatingList(int ch)
        {
            cmd_name = "GETPARENTALRATINGLIST";
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // Convert.ToByte limits the count to 0–255 and throws on larger or non-numeric text; a
            // count of 0 leaves ratingList null.
            progNum = Convert.ToByte(receive_params_array[0]);
            if (progNum > 0)
            {
                ratingList = new Configuration.ListPosDetail[progNum];
                for (int i = 0; i < progNum; i++)
                {
                    ratingList[i] = new Configuration.ListPosDetail();
                    // Each entry arrives as its own answer, and PopulateItem reads whatever this
                    // call leaves in receive_params_array, so the two calls must stay in this
                    // order.
                    this.ReceiveAns();
                    PopulateItem(i);
                }
            }
        }

        private void PopulateItem(int index)
        {
            ratingList[index].Ch = receive_params_array[0];
            ratingList[index].Pos = receive_params_array[1];
            ratingList[index].Rating = receive_params_array[2];

        }

        public string GetXmlString(int listLength)
        {
            if (progNum > 0)
            {
                // The header carries listLength, not the real count, and ratings are cut or padded
                // with "0" to fit it. With ratings A, B, C on channel 1, listLength 5 gives
                // "1,5,A,B,C,0,0" and listLength 2 gives "1,2,A,B".
                string xml_string = channel + "," + listLength.ToString();
                for (int i = 0; i < Math.Min(progNum, listLength); i++)
                {
                    xml_string += "," + ratingList[i].Rating;
                }

                    if (listLength > progNum)
                    {
                        for (int j = progNum; j < listLength; j++)
                        {
                            xml_string += "," + "0";
                        }
                    }
                return xml_string;
            }
            else
            {
                // With no entries the result is null rather than an empty row.
                return null;
            }

        }
    }
}
