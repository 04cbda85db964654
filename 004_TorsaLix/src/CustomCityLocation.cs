/*
 * Loads the embedded city table into a sorted drop-down list once, in the constructor, and keeps
 * the label below the list showing the selected city's id and coordinates. Callers preselect a
 * city by id with SetCityLocation and read the choice back through the getters, which all go
 * through Selected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// Picks a city of the table shipped with the program (Resources/cities.csv, embedded:
    /// id;name;country;lat;lon, ids as the player's weather service numbers its cities) and
    /// shows its id and coordinates.
    /// </summary>
    public class CustomCityLocation : UserControl
    {
        private class City
        {
            public int Id;
            public string Name;
            public double Lat, Lon;
            public override string ToString() { return Name; }
        }

        private readonly ComboBox cityBox = new ComboBox();
        private readonly Label infoLabel = new Label();

        public CustomCityLocation()
        {
            cityBox.Name = "cityBox";
            cityBox.DropDownStyle = ComboBoxStyle.DropDownList;
            cityBox.Sorted = true;
            cityBox.SetBounds(0, 0, 320, 22);
            cityBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cityBox.SelectedIndexChanged += (s, e) => ShowCity();
            infoLabel.Name = "infoLabel";
            infoLabel.SetBounds(0, 30, 320, 22);
            Controls.Add(cityBox);
            Controls.Add(infoLabel);
            // After one header line, each line is id;name;country;lat;lon; lines with fewer than
            // five fields are skipped, and coordinates are parsed with '.' decimals whatever the
            // current culture.
            using (Stream s = typeof(CustomCityLocation).Assembly.GetManifestResourceStream("TorsaLix.cities.csv"))
            using (StreamReader r = new StreamReader(s))
            {
                r.ReadLine();
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    string[] f = line.Split(';');
                    if (f.Length < 5) continue;
                    // The shown name is "name (country)", so "Lyon;FR" becomes "Lyon (FR)";
                    // GetCityName cuts it back at the last " (" to give "Lyon".
                    cityBox.Items.Add(new City { Id = int.Parse(f[0]), Name = f[1] + " (" + f[2] + ")",
                        Lat = double.Parse(f[3], CultureInfo.InvariantCulture), Lon = double.Parse(f[4], CultureInfo.InvariantCulture) });
                }
            }
            // Sorted is on, so index 0 is the alphabetically first city, not the first line of the
            // file.
            if (cityBox.Items.Count > 0) cityBox.SelectedIndex = 0;
        }

        private City Selected { get { return (City)cityBox.SelectedItem; } }

        /// <summary>Selects the city with this id (the first one when the table has none).</summary>
        public void SetCityLocation(int id)
        {
            // Linear scan; when no city has this id, the current selection is kept.
            foreach (City c in cityBox.Items)
                if (c.Id == id) { cityBox.SelectedItem = c; return; }
        }

        public int GetCityId() { return Selected.Id; }
        public double GetCityLatitude() { return Selected.Lat; }
        public double GetCityLongitude() { return Selected.Lon; }
        public string GetCityName() { return Selected.Name.Substring(0, Selected.Name.LastIndexOf(" (")); }

        /// <summary>Puts the focus on the city list.</summary>
        public void Activate()
        {
            cityBox.Focus();
        }

        /// <summary>
        /// Runs on each selection change, including the one the constructor makes.
        /// </summary>
        private void ShowCity()
        {
            if (Selected != null)
                infoLabel.Text = string.Format(CultureInfo.InvariantCulture, "id {0}   lat {1}   lon {2}", Selected.Id, Selected.Lat, Selected.Lon);
        }
    }
}
