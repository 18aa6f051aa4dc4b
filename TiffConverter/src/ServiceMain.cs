/*
 * Runs a Windows service that polls an input folder, converts the JPEG files it finds into TIFF
 * files, and then deletes or moves the sources. OnStart reads config.ini beside the executable,
 * writes every setting back, creates the folders and starts a background worker. The worker loop
 * runs until OnStop sets a stop flag. On each poll it picks one of three save modes and hands the
 * files to Tiff objects. It then uses their success and failure lists to delete the converted
 * sources and move the rest to the no-image folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.ServiceProcess;
using System.Reflection;

namespace TiffConverter
{
    public partial class ServiceMain : ServiceBase
    {
        /// <summary>
        /// These are default paths. OnStart replaces the working folder with the executable's
        /// folder, and replaces the other three with config.ini values, which fall back to these
        /// defaults.
        /// </summary>
        string WORKING_DIR_PATH = @"C:\TIFFConverter";
        string NEW_DIR_PATH = @"C:\TIFFConverter\new";
        string TIFF_DIR_PATH = @"C:\TIFFConverter\tiff";
        string NO_IMAGE_DIR_PATH = @"C:\TIFFConverter\no";
        /// <summary>
        /// Clockwise degrees applied to every page. Only 90, 180 and 270 rotate; any other value,
        /// such as 45 or -90, leaves images as they are.
        /// </summary>
        int m_rotation = 0;
        int m_pollingTimeSec = 10;
        /// <summary>
        /// m_saveOneTiff chooses between one TIFF per poll and one TIFF per file, and
        /// m_useGroupByFilename matters only when m_saveOneTiff is true.
        /// </summary>
        bool m_saveOneTiff = true;
        bool m_useGroupByFilename = true;
        /// <summary>
        /// Log checks this before each write, so nothing is logged until OnStart has read USE_LOG.
        /// </summary>
        bool m_useLog = false;

        /// <summary>
        /// OnStop sets this on the service thread, and the worker loop reads it, ending at its next
        /// check.
        /// </summary>
        bool m_requestStop = false;

        public ServiceMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends one timestamped line to a daily file under the log folder, named after the
        /// current date in yyyy-MM-dd form. OnStart creates that folder before the first call.
        /// </summary>
        private void Log(string text)
        {
            if (!m_useLog)
                return;

            using (StreamWriter sw = new StreamWriter(WORKING_DIR_PATH + "\\log\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log",
                true, System.Text.Encoding.Default))
            {
                sw.WriteLine("[{0}] : {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), text);
            }
        }

        protected override void OnStart(string[] args)
        {
            // The working folder becomes the executable's own folder, so config.ini and the log
            // folder sit beside the service binary.
            WORKING_DIR_PATH = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            if (!Directory.Exists(WORKING_DIR_PATH))
                Directory.CreateDirectory(WORKING_DIR_PATH);

            if (!Directory.Exists(WORKING_DIR_PATH + "\\log"))
                Directory.CreateDirectory(WORKING_DIR_PATH + "\\log");

            // Every value is read with a default, so a missing file or key yields the built-in
            // setting.
            IniFile ini = new IniFile(WORKING_DIR_PATH + "\\config.ini");

            try
            {
                // A non-numeric value makes int.Parse throw, and the empty catch keeps the
                // previous value of 10 seconds.
                m_pollingTimeSec = int.Parse(ini.ReadValue("config", "POLLING_TIME_SEC", "10"));
            }
            catch { }

            // Booleans are upper-cased and compared with TRUE, so True, true and TRUE all enable
            // the option, while anything else, including 1 or yes, disables it.
            m_saveOneTiff = "TRUE".Equals(ini.ReadValue("config", "SAVE_ONE_TIFF", true.ToString()).ToUpper());
            m_useGroupByFilename = "TRUE".Equals(ini.ReadValue("config", "USE_GROUP_BY_FILENAME", false.ToString()).ToUpper());
            m_useLog = "TRUE".Equals(ini.ReadValue("config", "USE_LOG", false.ToString()).ToUpper());

            NEW_DIR_PATH = ini.ReadValue("config", "NEW_DIR_PATH", NEW_DIR_PATH);
            TIFF_DIR_PATH = ini.ReadValue("config", "TIFF_DIR_PATH", TIFF_DIR_PATH);
            NO_IMAGE_DIR_PATH = ini.ReadValue("config", "NO_IMAGE_DIR_PATH", NO_IMAGE_DIR_PATH);

            try
            {
                m_rotation = int.Parse(ini.ReadValue("config", "ROTATION", "0"));
            }
            catch { }

            // INI 최신화
            ini.WriteValue("config", "POLLING_TIME_SEC", m_pollingTimeSec.ToString());
            // Writing every setting back fills in missing keys, and a bad POLLING_TIME_SEC or
            // ROTATION is replaced in the file by the value actually used. bool.ToString writes
            // True or False, which the reads above accept on the next start.
            ini.WriteValue("config", "SAVE_ONE_TIFF", m_saveOneTiff.ToString());
            ini.WriteValue("config", "USE_GROUP_BY_FILENAME", m_useGroupByFilename.ToString());
            ini.WriteValue("config", "USE_LOG", m_useLog.ToString());
            ini.WriteValue("config", "NEW_DIR_PATH", NEW_DIR_PATH);
            ini.WriteValue("config", "TIFF_DIR_PATH", TIFF_DIR_PATH);
            ini.WriteValue("config", "NO_IMAGE_DIR_PATH", NO_IMAGE_DIR_PATH);
            ini.WriteValue("config", "ROTATION", m_rotation.ToString());

            // Folders are created only after the paths are final, so custom paths from config.ini
            // exist before the worker first lists NEW_DIR_PATH.
            if (!Directory.Exists(NEW_DIR_PATH))
                Directory.CreateDirectory(NEW_DIR_PATH);
            if (!Directory.Exists(TIFF_DIR_PATH))
                Directory.CreateDirectory(TIFF_DIR_PATH);
            if (!Directory.Exists(NO_IMAGE_DIR_PATH))
                Directory.CreateDirectory(NO_IMAGE_DIR_PATH);

            #region LOG
            Log("-- 서비스 시작 --");
            Log("설정 정보!");
            Log("POLLING_TIME_SEC=" + m_pollingTimeSec);
            Log("SAVE_ONE_TIFF=" + m_saveOneTiff.ToString());
            Log("USE_GROUP_BY_FILENAME=" + m_useGroupByFilename.ToString());
            Log("NEW_DIR_PATH=" + NEW_DIR_PATH);
            Log("TIFF_DIR_PATH=" + TIFF_DIR_PATH);
            Log("NO_IMAGE_DIR_PATH=" + NO_IMAGE_DIR_PATH);
            Log("ROTATION=" + m_rotation);
            #endregion

            // The flag is cleared before the worker starts, so a stop followed by a start runs the
            // loop again.
            m_requestStop = false;
            backgroundWorkerTiffConverter.RunWorkerAsync();
        }

        protected override void OnStop()
        {
            // This only requests the stop. The worker finishes any conversion in progress, then
            // skips its remaining one-second sleeps and leaves the loop.
            m_requestStop = true;
            Log("-- 서비스 종료 --");
        }

        /// <summary>
        /// Moves each file into destPath and replaces any file of the same name there. A failure on
        /// one file is logged, and the other files still move.
        /// </summary>
        private void MoveToFiles(string[] files, string destPath)
        {
            foreach (var filePath in files)
            {
                try
                {
                    string fileName = Path.GetFileName(filePath);
                    string destFilePath = destPath + @"\" + fileName;

                    if (File.Exists(destFilePath))
                        File.Delete(destFilePath);

                    File.Move(filePath, destFilePath);
                    Log(filePath + ", 이동 완료");
                }
                catch (Exception ex)
                {
                    Log("오류 : " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Deletes each file on its own. A failure is logged and the remaining files are still
        /// deleted, so a locked file stays in the input folder and is picked up again on a later
        /// poll.
        /// </summary>
        private void DeleteFiles(string[] files)
        {
            foreach (var filePath in files)
            {
                try
                {
                    File.Delete(filePath);
                    Log(filePath + ", 삭제 완료");
                }
                catch (Exception ex)
                {
                    Log("오류 : " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Polling loop: it lists the input folder, waits until the file count holds steady across
        /// two polls, converts the batch, and then deletes or moves the processed files.
        /// </summary>
        private void backgroundWorkerTiffConverter_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // These lists are reused across polls and cleared before each conversion, so each
            // batch deletes or moves only its own files.
            List<string> success = new List<string>();
            List<string> failed = new List<string>();

            int oldFileCount = 0;

            while (!m_requestStop)
            {
                // Sorting by full path makes page order, and the choice of the first file, follow
                // file names.
                var files = Directory.GetFiles(NEW_DIR_PATH).OrderBy(f => f).ToArray();

                Log("대상 : " + files.Length + "개");

                // 모니터링 폴더 안에 파일이 있고 
                // 파일 개수의 수가 변하지 않았을 경우 로직을 수행하도록 변경
                if (files.Length != 0
                    && (oldFileCount == files.Length))
                {
                    success.Clear();
                    failed.Clear();

                    try
                    {
                        // When SAVE_ONE_TIFF is false, each file becomes its own TIFF and grouping
                        // is ignored. When it is true, the batch becomes one TIFF, or one TIFF per
                        // name prefix when grouping is on.
                        if (!m_saveOneTiff)
                        {
                            // 여러장의 tiff로 저장
                            SaveEachTiff(files, success, failed, m_rotation);
                        }
                        else
                        {
                            if (!m_useGroupByFilename)
                            {
                                // 파일 구분없이 한장의 tiff로 저장
                                SaveOneTiff(files, success, failed, m_rotation);
                            }
                            else
                            {
                                // 파일 이름으로 구분하여 여러장을 하나의 tiff로 저장
                                SaveOneTiffWithGroupByFilename(files, success, failed, m_rotation);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed save leaves its files in neither list, so they stay in the input
                        // folder for the next poll.
                        Log(ex.Message);
                    }

                    // 성공한 파일들은 모두 삭제
                    DeleteFiles(success.ToArray());

                    // 실패한 파일들은 지정 폴더로 이동
                    MoveToFiles(failed.ToArray(), NO_IMAGE_DIR_PATH);

                    // The converted batch has left the folder, so a new batch of the same count
                    // still waits one full interval.
                    oldFileCount = 0;
                }
                else
                {
                    // Records the count for the next comparison. For example, 3 files now and 3
                    // again one poll later trigger conversion, while 4 later only updates this to
                    // 4 and waits again. An empty folder stores 0.
                    oldFileCount = files.Length;
                }

                // 대기
                for (int i = 0; i < m_pollingTimeSec; i++)
                {
                    // Waiting in one-second steps lets a stop request end the wait within about a
                    // second. A polling time of zero or less skips the wait entirely.
                    if (!m_requestStop)
                        Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Writes the whole batch into one TIFF named after the first sorted file; for example,
        /// a.jpg and b.jpg become a two-page a.tiff. Exceptions from Save reach the caller's catch.
        /// </summary>
        private void SaveOneTiff(string[] files, List<string> success, List<string> failed, int rotation)
        {
            Log(files.Length + "개, 변환 시작");
            Tiff tiff = new Tiff();
            tiff.AddRange(files);

            if (rotation == 90)
                tiff.SetRotation(Tiff.ROTATION.CW_90);
            else if (rotation == 180)
                tiff.SetRotation(Tiff.ROTATION.CW_180);
            else if (rotation == 270)
                tiff.SetRotation(Tiff.ROTATION.CW_270);

            // files is not empty here, because the caller converts only a non-empty batch.
            string name = Path.GetFileNameWithoutExtension(files[0]);
            tiff.Save(TIFF_DIR_PATH + @"\" + name + ".tiff");
            Log(files.Length + "개, 변환 완료");

            // Reached only when Save returns, and by then every input path sits in one of the two
            // lists, with non-JPEG files in failed.
            success.AddRange(tiff.GetSuccessFiles());
            failed.AddRange(tiff.GetFailedFiles());
        }

        /// <summary>
        /// Groups files by the part of the name before the first underscore and writes one TIFF per
        /// group. For example, K12_1.jpg, K12_2.jpg and M7.jpg give a two-page K12.tiff and a
        /// one-page M7.tiff.
        /// </summary>
        private void SaveOneTiffWithGroupByFilename(string[] files, List<string> success, List<string> failed, int rotation)
        {
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();

            foreach (string fullfilename in files)
            {
                try
                {
                    // A name without an underscore is its own key. Dictionary keys compare
                    // case-sensitively, so K12 and k12 form separate groups.
                    string key = Path.GetFileNameWithoutExtension(fullfilename).Split('_').First();
                    if (!dic.ContainsKey(key))
                        dic[key] = new List<string>();

                    dic[key].Add(fullfilename);
                }
                catch { }
            }

            // An exception in one group stops the remaining groups for this poll. Their files join
            // neither list and stay in the input folder to be retried.
            try
            {
                foreach (string key in dic.Keys)
                {
                    // 파일 이름순으로 정렬
                    dic[key].Sort();
                    string[] fileList = dic[key].ToArray();

                    Log(fileList.Length + "개, 변환 시작");
                    Tiff tiff = new Tiff();
                    tiff.AddRange(fileList);

                    if (rotation == 90)
                        tiff.SetRotation(Tiff.ROTATION.CW_90);
                    else if (rotation == 180)
                        tiff.SetRotation(Tiff.ROTATION.CW_180);
                    else if (rotation == 270)
                        tiff.SetRotation(Tiff.ROTATION.CW_270);

                    // Output is named after the prefix, so a later poll with the same prefix
                    // replaces the earlier TIFF.
                    tiff.Save(TIFF_DIR_PATH + @"\" + key + ".tiff");
                    Log(fileList.Length + "개, 변환 완료");

                    success.AddRange(tiff.GetSuccessFiles());
                    failed.AddRange(tiff.GetFailedFiles());
                }
            }
            catch (Exception ex)
            {
                Log(ex.Message);
            }
        }

        /// <summary>
        /// Writes one single-page TIFF per file, named after the source. An exception stops the
        /// loop, and files not yet reached stay in the input folder.
        /// </summary>
        private void SaveEachTiff(string[] files, List<string> success, List<string> failed, int rotation)
        {
            foreach (string fullfilename in files)
            {
                Log(fullfilename + ", 변환 시작");
                Tiff tiff = new Tiff();
                tiff.Add(fullfilename);

                if (rotation == 90)
                    tiff.SetRotation(Tiff.ROTATION.CW_90);
                else if (rotation == 180)
                    tiff.SetRotation(Tiff.ROTATION.CW_180);
                else if (rotation == 270)
                    tiff.SetRotation(Tiff.ROTATION.CW_270);

                // Sources that differ only in extension, such as p.jpg and p.jpeg, write the same
                // p.tiff, and the later one replaces the earlier.
                string name = Path.GetFileNameWithoutExtension(fullfilename);
                tiff.Save(TIFF_DIR_PATH + @"\" + name + ".tiff");
                Log(fullfilename + ", 변환 완료");

                success.AddRange(tiff.GetSuccessFiles());
                failed.AddRange(tiff.GetFailedFiles());
            }
        }
    }
}
