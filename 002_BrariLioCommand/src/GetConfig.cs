using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Il comando propone in lettura i parametri di configurazione del motore LNB e la configurazione per l’installazione mediante il modulo RTC.
    /// Non richiede alcun parametro e restituisce 2 campi informazione:
    /// 1. LNB ENGINE RESET MODE (U8): tipo di reset effettuato dall’utente per il motore LNB:
    ///     - 0: nessun reset.
    ///     - 1: configurazione originariamente arrivata dalla testa;
    ///     - 2:configurazione striminzita;
    ///     - 3:configurazione file MTF Eutelsat.
    /// 2. RTC MODULE IN (U8): configurazione (True/False) per effettuare l’installazione utilizzando il modulo RTC.
    /// </summary>
    public class GetConfig : Command
    {
        private string lnbResetLock;
        private string rtc_in;

        public string LnbResetLock
        {
            get { return lnbResetLock; }
        }

        public string Rtc_in
        {
            get { return rtc_in; }
        }

        public GetConfig()
        {
            cmd_name = "GETCONFIG";

            send_params_array = new string[1];
            receive_params_array = new string[2]; //numero di parametri di ritorno
        }

        protected override void DecodeAns()
        {
            lnbResetLock = receive_params_array[0];
            // With only one field the index throws and 255 is used instead.
            try //rtc_in non è supportato da alcuni dS/SDB, valore di default = FF
            {
                rtc_in = receive_params_array[1];
            }
            catch (IndexOutOfRangeException)
            {
                rtc_in = "255";
            }
        }

        public string GetXmlString()
        {
            // Gives the two values as "reset, rtc", e.g. "1, 255".
            return lnbResetLock + ", " + rtc_in;
        }
    }
}
