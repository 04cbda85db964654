/*
 * Runs ffprobe once per MediaInfo call, reads its JSON report and keeps the parts used later: for
 * each stream its type, frame count and frame rate, plus the container duration. Streams is
 * cleared on each call, so one instance holds only the last file read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Newtonsoft.Json.Linq;

namespace MPPAdmin.Conversion
{
    /// <summary>
    /// The streams and duration of a media file, read with ffprobe (Dependencies\ffprobe.exe under
    /// the current folder like FileConvert's ffmpeg, else the ffprobe on the PATH).
    /// </summary>
    public class FFmpegInfo
    {
        public List<FFmpegStreamInfo> Streams { get; } = new List<FFmpegStreamInfo>();

        public TimeSpan Duration { get; private set; }

        public void MediaInfo(string path)
        {
            string exe = Path.Combine(Environment.CurrentDirectory, "Dependencies", "ffprobe.exe");
            // The path is quoted so spaces survive. Standard output is read to the end before
            // WaitForExit, so ffprobe cannot stall on a full pipe.
            ProcessStartInfo start = new ProcessStartInfo(File.Exists(exe) ? exe : "ffprobe",
                "-v error -print_format json -show_format -show_streams \"" + path + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            string json;
            using (Process p = Process.Start(start))
            {
                json = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            JObject info = JObject.Parse(json);
            Streams.Clear();
            // A report without a streams array leaves Streams empty instead of failing.
            foreach (JToken s in info["streams"] ?? new JArray())
            {
                int frames;
                // When nb_frames is absent or not a whole number, TryParse leaves frames at 0.
                int.TryParse((string)s["nb_frames"], out frames);
                Streams.Add(new FFmpegStreamInfo()
                {
                    CodecType = (string)s["codec_type"] ?? "",
                    FrameCount = frames,
                    FrameRate = Rate((string)s["avg_frame_rate"] ?? (string)s["r_frame_rate"])
                });
            }
            // A missing format or duration counts as 0 seconds; "12.5" parses as 12.5 s under any
            // user culture.
            Duration = TimeSpan.FromSeconds(double.Parse((string)info["format"]?["duration"] ?? "0", CultureInfo.InvariantCulture));
        }

        /// <summary>"30000/1001" as 29.97; 0 when unknown</summary>
        private static double Rate(string rate)
        {
            // A missing rate becomes "0/0" and yields 0, as ffprobe's own "0/0" does; a bare "25"
            // is divided by 1.
            string[] parts = (rate ?? "0/0").Split('/');
            double num = double.Parse(parts[0], CultureInfo.InvariantCulture);
            double den = parts.Length > 1 ? double.Parse(parts[1], CultureInfo.InvariantCulture) : 1;
            return den == 0 ? 0 : num / den;
        }
    }

    public class FFmpegStreamInfo
    {
        public string CodecType { get; set; }

        public int FrameCount { get; set; }

        public double FrameRate { get; set; }
    }
}
