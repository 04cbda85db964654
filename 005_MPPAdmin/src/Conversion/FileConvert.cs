/*
 * Turns a PDF, a folder of images or a video file into an MPEG transport stream by running
 * ffmpeg.exe from the Dependencies folder, raising FileConvertProgressEvent as it goes. The PDF
 * and image paths first render each page or picture into 1920x1080 PNGs named temp_001.png,
 * temp_002.png and so on in Config.conversionFolder. ImgListToVideo then encodes those PNGs, and
 * the public method deletes every file in that folder. The genPhase and progress fields are shared
 * by all stages: each stage resets them and raises the event with genPhaseName[genPhase]. While
 * ffmpeg runs, ErrorDataHandle turns its frame counter into a percentage of expectedFrames, which
 * each caller sets before FfmpegProcessRun. The event is invoked directly, so a handler must be
 * attached before any conversion starts.
 */
using BrariLio.Debugging;
using Ionic.Zip;
using ImageMagick;
using MPPAdmin.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;
using Debugger = BrariLio.Debugging.Debugger;

namespace MPPAdmin.Conversion
{
    public class FileConvert
    {
        /// <summary>
        /// Indexed by genPhase. Phase 0 is the initial state, 1 is reading the PDF, 2 is processing
        /// each image and 3 is running ffmpeg.
        /// </summary>
        public string[] genPhaseName = {
            FileConvertResources.ConversionIdle,
            FileConvertResources.ConversionRead,
            FileConvertResources.ConversionMain,
            FileConvertResources.ConversionCreation
        };

        private int progress;
        private int genPhase;
        /// <summary>
        /// Divisor for the progress percentage computed from ffmpeg's output. It starts at 1 so
        /// that it is not zero before a conversion sets it.
        /// </summary>
        private int expectedFrames;

        public delegate void FileConvertProgress(string phase, int perc);
        public event FileConvertProgress FileConvertProgressEvent;

        /// <summary>
        /// Indexed by the effect argument. Index 0 selects the plain slideshow path in
        /// ImgListToVideo, and the other entries are passed to ffmpeg as xfade transition names.
        /// The field is static, so replacing it through the setter affects every instance.
        /// </summary>
        private static string[] transitionEffect = { "none", "slideleft", "slidedown", "fade", "dissolve" };
        /// <summary>
        /// Seconds subtracted from each slide's duration to place the xfade offsets.
        /// </summary>
        private double transitionDuration = 1;
        /// <summary>
        /// Values for -maxrate, chosen by qualIndex in ConvertVideo, which must therefore be 0 to
        /// 3.
        /// </summary>
        private static string[] videoQuality = { "2500k", "3500k", "5M", "7M" };

        public static string[] TransitionEffect
        {
            get { return transitionEffect; }
            set { transitionEffect = value; }
        }

        public double TransitionDuration
        {
            get { return transitionDuration; }
        }

        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        public int GenPhase
        {
            get { return genPhase; }
            set { genPhase = value; }
        }

        public FileConvert()
        {
            MagickNativeLinux.Load();
            progress = 0;
            genPhase = 0;
            expectedFrames = 1;
        }

        public void ConvertPdf(string srcPdf, string dstVideo, uint numPages, uint duration, uint transitionEffect, string audio)
        {
            // numPages limits how many pages are read and also scales the simulated read progress.
            PdfToImgList(srcPdf, Config.conversionFolder, "temp_", numPages);
            // Reports again the phase and percentage left by the last page written, before ffmpeg
            // resets them to phase 3.
            FileConvertProgressEvent(genPhaseName[genPhase], progress);
            ImgListToVideo(Config.conversionFolder, "temp_%3d.png", dstVideo, (int)duration, (int)transitionEffect, audio);
            DirectoryInfo dir = new DirectoryInfo(Config.conversionFolder);
            // Deletes every file in the conversion folder, not only this run's PNGs, so the folder
            // must be reserved for conversions.
            foreach(FileInfo file in dir.GetFiles())
            {
                file.Delete();
            }
        }

        public void ConvertImageCarousel(string srcImgPath, string dstVideo, int duration, int transitionEffect, string audio)
        {
            // Every file in srcImgPath is loaded as an image, so that folder must contain only
            // images.
            AdjustImgList(srcImgPath, Config.conversionFolder, "temp_");
            ImgListToVideo(Config.conversionFolder, "temp_%3d.png", dstVideo, duration, transitionEffect, audio);

            DirectoryInfo dir = new DirectoryInfo(Config.conversionFolder);
            foreach (FileInfo file in dir.GetFiles())
            {
                file.Delete();
            }
        }

        public void ConvertVideo(string srcVideo, string dstVideo, int qualIndex)
        {
            /*
             * -preset:v medium - Standard preset, fast converion with fair quality, good for most videos/streams 
             * -profile:v high - Main Faatures: 8x8 Intra Prediction, CABAC - H.264 Main Profile is sufficient for HD video
             * -crf 20 - Constant Quality required for the archival/futureproofing storage of videos or high-speed output
             * -g 12 - Set as GOP Length and maximum distance between two consecutive keyframes
             * -maxrate - Video bitrate cap taken from the selected quality
             * -c:a:0 mp2 - TV softwares generally support MP2 or AC3 Audio Codec
             * -ac 2 - Stereo audio conversion
             * -ar 48000 - Set a sampling rate of 48 KHz
             * -async 1 - Similar to VSync for audio, ensures the audio and video always stay in sync
             * -q:v 0 -q:a 0 - these flags ensure that the original audio/video quality is maintained
             */
            string cmd = "-i \"" + srcVideo + "\" -c:v libx264 -preset medium -profile:v high -pix_fmt yuv420p -crf 20 -g 12 -s 1920x1080 -maxrate " + videoQuality[qualIndex] + " -bufsize 1835008 -c:a:0 mp2 -ac 2 -ab 192k -ar 48000 -async 1 " +
                         "-af \"volume=6dB\" -q:v 0 -q:a 0 -metadata service_name=\"Channel TV Service\" -metadata service_provider=\"www.broadcaster.example\" -mpegts_pmt_start_pid 256 -mpegts_start_pid 512 " +
                         "-mpegts_transport_stream_id 1000 -mpegts_original_network_id 8572 -mpegts_service_id 1024 -mpegts_flags system_b -pcr_period 10 -f mpegts -muxrate 8000000 -y \"" + dstVideo + "\"";

            // Frame count estimate for progress: the video stream's own frame count, else duration
            // times frame rate, else duration times 25. For example, 10 s at 29.97 fps gives 299
            // frames. If there are several video streams, the last one wins.
            FFmpegInfo info = new FFmpegInfo();
            info.MediaInfo(srcVideo);
            List<FFmpegStreamInfo> streams = info.Streams;
            for(int i = 0 ; i < streams.Count; i++)
            {
                if (streams[i].CodecType.Equals("video"))
                {
                    expectedFrames = streams[i].FrameCount;
                    if(expectedFrames == 0)
                    {
                        expectedFrames = (int)(info.Duration.TotalSeconds * streams[i].FrameRate);
                        if(expectedFrames == 0)
                            expectedFrames = (int)(info.Duration.TotalSeconds * 25);
                    }
                }
            }

            // Blocks until ffmpeg exits.
            FfmpegProcessRun(cmd);
        }

        private void PdfToImgList(string pdfPath, string imgPath, string imgName, uint numPages, uint width = 1920, uint height = 1080)
        {
            try
            {
                // A failure here is only logged, and reading continues.
                MagickNET.SetGhostscriptDirectory(Environment.CurrentDirectory + "\\Dependencies");
                MagickNET.Initialize();
            }
            catch (Exception ex)
            {
                Debugger.ManageEvent(ex.ToString(), DebugLevel.VERBOSE, "PdfToImgList", null);
            }
            MagickReadSettings settings = new MagickReadSettings();
            // Pages are rasterised at 288 DPI and then scaled down to 1920x1080 below.
            settings.Density = new Density(288, 288);
            settings.FrameIndex = 0;
            settings.FrameCount = numPages;
            MagickReadSettings readSettings = settings;

            using (MagickImageCollection images = new MagickImageCollection())
            {
                // Add all the pages of the pdf file to the collection
                genPhase = 1;
                progress = 0;
                FileConvertProgressEvent(genPhaseName[genPhase], progress);
                // The read runs asynchronously. Meanwhile, each 1.2 s tick adds 1/numPages to the
                // estimate, capped at 99 until the read ends. With 10 pages, the first tick shows
                // 10% and the tenth reaches the cap.
                Task t = images.ReadAsync(pdfPath, readSettings);
                double progr = 0;
                while (!t.IsCompleted)
                {
                    progr++;
                    double t_progr = progr / numPages;
                    progress = (int)Math.Min((t_progr * 100), 99);
                    FileConvertProgressEvent(genPhaseName[genPhase], progress);
                    Thread.Sleep(1200);
                }
                progress = 100;
                FileConvertProgressEvent(genPhaseName[genPhase], progress);

                int cnt = 1;
                // Integer division: 3 pages give a step of 33, so this phase ends at 99. An empty
                // collection throws DivideByZeroException.
                int step = 100 / images.Count;
                genPhase = 2;
                progress = 0;
                FileConvertProgressEvent(genPhaseName[genPhase], progress);
                foreach (MagickImage image in images)
                {
                    // one PNG format for every slide: ffmpeg's image sequence drops frames where it changes
                    image.Format = MagickFormat.Png24;
                    // Ghostscript leaves the page transparent where nothing is printed: the page's own white
                    image.ColorAlpha(MagickColors.White);
                    // Resize keeps the aspect ratio within 1920x1080. Extent then pads the image
                    // to exactly that size, centred, with this black background.
                    image.BackgroundColor = new MagickColor("#000000");
                    image.Resize(1920, 1080);
                    image.Extent(1920, 1080, Gravity.Center);
                    // The three-digit counter gives names like temp_007.png, so ordinal order
                    // matches slide order up to 999 files.
                    image.Write(Path.Combine(imgPath, imgName) + cnt.ToString("000") + ".png");
                    progress += step;
                    FileConvertProgressEvent(genPhaseName[genPhase], progress);
                    cnt++;
                }
            }
        }

        private void AdjustImgList(string srcImgPath, string dstImgPath, string dstImgName, uint width = 1920, uint height = 1080)
        {
            MagickNET.SetGhostscriptDirectory(Environment.CurrentDirectory + "\\Dependencies");
            // Unlike PdfToImgList, an exception from initialisation propagates to the caller.
            MagickNET.Initialize();

            FileConvertProgressEvent(genPhaseName[genPhase], progress);

            using (MagickImageCollection images = new MagickImageCollection())
            {
                // sorted: the numbered names give the order (Linux lists a folder unsorted)
                foreach(string file in Directory.GetFiles(srcImgPath).OrderBy(f => f))
                {
                    images.Add(file);
                }

                int cnt = 1;
                genPhase = 2;
                progress = 0;
                FileConvertProgressEvent(genPhaseName[genPhase], progress);
                // Same integer step as in PdfToImgList. An empty source folder throws
                // DivideByZeroException here.
                int step = 100 / images.Count;
                FileConvertProgressEvent(genPhaseName[genPhase], progress);
                foreach (MagickImage image in images)
                {
                    // one PNG format for every slide: ffmpeg's image sequence drops frames where it changes
                    image.Format = MagickFormat.Png24;
                    image.BackgroundColor = new MagickColor("#000000");
                    image.Resize(width, height);
                    image.Extent(width, height, Gravity.Center);
                    image.Write(Path.Combine(dstImgPath, dstImgName) + cnt.ToString("000") + ".png");
                    progress += step;
                    FileConvertProgressEvent(genPhaseName[genPhase], progress);
                    cnt++;
                }
            }
        }

        /// <summary>
        /// imgName is used only by the effect 0 branch. The transition branch passes each file of
        /// imgPath as its own input.
        /// </summary>
        private void ImgListToVideo(string imgPath, string imgName, string videoPath, int duration, int effect, string audio)
        {
            string cmd = "";
            string audioStream = "";
            string mapAudio = "";
            string convAudio = "-an";
            // An empty audio string keeps -an, which drops audio. Otherwise the audio input is
            // looped indefinitely, and -shortest ends the output with the video.
            if(audio != "")
            {
                audioStream = "-stream_loop -1 -i \"" + audio + "\"";
                mapAudio = "-map 1:a -shortest";
                convAudio = "-c:a:0 mp2 -ac 2 -ab 192k -ar 48000";
            }

            // Sorted by name, so the temp_NNN numbering sets the order of the xfade inputs.
            string[] listImg = Directory.GetFiles(imgPath).OrderBy(f => f).ToArray();
            if (effect == 0)
            {
                // The input rate string is built from duration. The fps=25 filter then resamples
                // the output to 25 frames per second, which the expectedFrames calculation below
                // assumes.
                string frameCount = "1/" + duration.ToString();
                cmd = "-framerate 1" + "/" + frameCount + " -i \"" + Path.Combine(imgPath, imgName) + "\" " + audioStream + " -map 0:v " + mapAudio + " -c:v libx264 -preset medium -profile:v high -crf 20 -vf \"fps=25,format=yuv420p\" -g 12 " +
                                   "-s 1920x1080 -aspect 16:9 -b:v 6000k -minrate 6000k -maxrate 6000k -bufsize 1835008 " + convAudio + " -metadata service_name=\"Channel TV Service\" -metadata service_provider=\"www.broadcaster.example\" " +
                                   "-mpegts_pmt_start_pid 256 -mpegts_start_pid 512 -mpegts_transport_stream_id 1000 -mpegts_original_network_id 8572 -mpegts_service_id 1024 " +
                                   "-mpegts_flags system_b -pcr_period 10 -f mpegts -muxrate 8000000 -y \"" + videoPath + "\"";

            }
            else
            {
                string inputString = "";
                string filterString = "-filter_complex";
                // For example, a duration of 5 gives an offset step of 4.0. The first fade starts
                // at 4.0 and the one producing [fi] starts at 4.0*(i+1).
                double offsetTime = duration - transitionDuration;
                for (int i = 0; i < listImg.Length; i++)
                {
                    // Each image becomes a still looped for duration seconds, numbered 0 to n-1 in
                    // listImg order.
                    inputString = string.Join(" ", inputString, string.Format(@"-loop 1 -t {0} -i ""{1}""", duration.ToString(), listImg[i]));
                    if (i == 0)
                    {
                        // Fades input 0 into input 1, giving [f0]. The invariant culture keeps a
                        // period as the decimal separator whatever the machine locale.
                        filterString = string.Join(" ", filterString, string.Format(@"""[0][1]xfade=transition={0}:duration=1:offset={1}[f0];", transitionEffect[effect], offsetTime.ToString(".0", CultureInfo.InvariantCulture)));
                    }
                    else if (i > 0 && i < listImg.Length - 1)
                    {
                        // Fades the previous result [f(i-1)] into input i+1, giving [fi]. With 3
                        // images and a duration of 5, the chain is [0][1] at 4.0 to [f0], then
                        // [f0][2] at 8.0 to [f1].
                        filterString = string.Join(" ", filterString, string.Format(@"[f{0}][{1}]xfade=transition={2}:duration=1:offset={3}[f{4}];", i - 1, i + 1, transitionEffect[effect], (offsetTime * (i + 1)).ToString(".0", CultureInfo.InvariantCulture), i));
                    }
                }

                inputString = inputString + " " + audioStream;
                int indexF = listImg.Length - 1;
                // Converts the last fade output to 25 fps yuv420p under the label [f(n-1)], which
                // -map selects below. With 3 images, [f1] becomes [f2].
                string lastImgString = string.Format("[f{0}]fps=25,format=yuv420p[f{1}]", indexF - 1, indexF);
                filterString = filterString + lastImgString + @"""";

                if(audio != "")
                {
                    // The audio input comes after the n image inputs, so its index is n.
                    mapAudio = string.Format("-map {0}:a -shortest", indexF + 1);
                }

                cmd = string.Format(@"{0} {1} -map [f{2}]:v {3} -c:v libx264 -preset medium -profile:v high -crf 20 -g 12 -s 1920x1080 -aspect 16:9 -b:v 6000k -minrate 6000k -maxrate 6000k " +
                                    @"-bufsize 1835008 {4} -metadata service_name=""Channel TV Service"" -metadata service_provider=""www.broadcaster.example"" -mpegts_pmt_start_pid 256 -mpegts_start_pid 512 " +
                                    @"-mpegts_transport_stream_id 1000 -mpegts_original_network_id 8572 -mpegts_service_id 1024 -mpegts_flags system_b -pcr_period 10 -f mpegts -muxrate 8000000 -y ""{5}""",
                                    inputString, filterString, indexF, mapAudio, convAudio, videoPath);
            }

            // For example, 3 images of 5 s each give 375 frames.
            expectedFrames = listImg.Length*duration*25;
            FfmpegProcessRun(cmd);
        }

        private void FfmpegProcessRun(string args)
        {
            // The ffmpeg encode is always phase 3, with progress restarting from 0.
            genPhase = 3;
            progress = 0;
            FileConvertProgressEvent(genPhaseName[genPhase], progress);
            
            Console.WriteLine("cmd is: " + args);
            Process process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    FileName = Environment.CurrentDirectory + "\\Dependencies\\ffmpeg.exe",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                }
            };
            // The handler must be attached before Start. BeginErrorReadLine must follow Start.
            process.ErrorDataReceived += ErrorDataHandle;
            process.StartInfo.Arguments = args;
            process.Start();
            process.BeginErrorReadLine();
            // Returns once ffmpeg exits, whatever its exit code.
            process.WaitForExit();
        }

        /// <summary>
        /// Runs on a thread-pool thread for each line ffmpeg writes to stderr, so the progress
        /// event fires off the caller's thread. A null Data line marks the end of the stream.
        /// </summary>
        private void ErrorDataHandle(object sendProcess, DataReceivedEventArgs output)
        {
            Console.WriteLine(output.Data);
            if (!String.IsNullOrEmpty(output.Data))
            {
                Debugger.ManageEvent(output.Data, DebugLevel.INFO, "ErrorDataHandle", null);
                string data = output.Data;
                if (data.Contains("frame="))
                {
                    // Takes the text between "frame=" and "fps". float.Parse accepts the padding
                    // spaces. For example, "frame=  250 fps= 25" against 375 expected frames gives
                    // (int)66.67 = 66.
                    int startI = data.IndexOf("frame=") + "frame=".Length;
                    int endI = data.IndexOf("fps", startI);
                    string parsed = data.Substring(startI, endI - startI);
                    progress = (int)((float)(float.Parse(parsed) / (float)expectedFrames) * 100);
                    FileConvertProgressEvent(genPhaseName[genPhase], progress);
                }
            }
        }
    }
}
