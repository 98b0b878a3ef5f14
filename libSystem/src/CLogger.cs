/*
 * Appends timestamped CSV log lines to a file, to the console or to both, and rotates the file
 * once it reaches a line or byte limit. AddLogLine checks the mode and may echo to the console.
 * Then, under a lock, it opens the writer on first use, rotates the file if the limit is already
 * met, writes the quoted line and advances the counters. Rotation moves the file to the first free
 * archive_N_ name in its folder and starts a new empty file with the counters reset. After Close,
 * the next write reopens the file and recounts from what is on disk.
 */
using System;
using System.IO;

namespace libSystem
{
    public class CLogger
    {
        public enum ELimitType
        {
            e_Bytes,
            e_Lines
        }

        public enum ELogMode
        {
            e_NoLog,
            e_LogOnly,
            e_ConsoleOnly,
            e_LogAndConsole
        }

        /// <summary>
        /// Guards the writer and both counters, so concurrent AddLogLine calls never interleave a
        /// write with a rotation.
        /// </summary>
        private object m_oLock = new object();
        private string m_sFileName = string.Empty;
        private StreamWriter m_oLogFileWriter = null;
        private ELimitType m_eLimitType = ELimitType.e_Bytes;
        private ELogMode m_eLogMode = ELogMode.e_LogOnly;
        /// <summary>
        /// Only the maximum for the chosen limit type is set; the other stays -1 and is never
        /// consulted.
        /// </summary>
        private int m_iMaxLines = -1;
        private int m_iMaxBytes = -1;
        private int m_iCurrentLines = 0;
        private int m_iCurrentBytes = 0;

        public CLogger()
        {
            // Defaults to log.csv in the current directory, writing to the file only and rotating
            // every 60000 lines.
            Set("log.csv", ELogMode.e_LogOnly, ELimitType.e_Lines, 60000);
        }

        public CLogger(string a_sFileName)
        {
            Set(a_sFileName, ELogMode.e_LogOnly, ELimitType.e_Lines, 60000);
        }

        public CLogger(string a_sFileName, ELogMode a_eInitialLogMode, ELimitType a_eLimitType, int a_iLimit)
        {
            Set(a_sFileName, a_eInitialLogMode, a_eLimitType, a_iLimit);
        }

        public void AddLogLine(string a_sType, string a_sComments)
        {
            AddLogLine(a_sType, a_sComments, "");
        }

        public void AddLogLine(string a_sType, string a_sComments, string a_sExtraComments)
        {
            if (m_eLogMode == ELogMode.e_NoLog)
            {
                return;
            }

            if (m_eLogMode == ELogMode.e_ConsoleOnly || m_eLogMode == ELogMode.e_LogAndConsole)
            {
                // Console output is written before the lock is taken, so it appears even if the
                // file write later fails.
                Console.WriteLine("Log - " + DateTime.Now.ToString() + " - " + a_sType + " - " + a_sComments + " - " + a_sExtraComments);
            }

            if (m_eLogMode == ELogMode.e_ConsoleOnly)
            {
                return;
            }

            lock (m_oLock)
            {
                try
                {
                    MakeSureWriterExists();
                    // The limit is checked before writing, so with a limit of 3 lines the fourth
                    // call first archives the three existing lines and then writes to the new
                    // file.
                    CheckLimits();
                    string sLogLine = "\"" + DateTime.Now.ToString() + "\",\"" + a_sType + "\",\"" + a_sComments + "\",\"" + a_sExtraComments + "\"";
                    m_oLogFileWriter.WriteLine(sLogLine);
                    m_iCurrentBytes += sLogLine.Length;
                    m_iCurrentLines++;
                }
                catch (Exception o)
                {
                    // Failures to open, rotate or write are printed to the console and swallowed,
                    // so the file part of logging never throws to the caller.
                    Console.WriteLine(o.ToString());
                }
            }
        }

        public void AddExceptionLine(Exception a_oException, string a_sComments)
        {
            // The stack trace is appended after a comma, so the extra-comments column holds both.
            a_sComments = a_sComments + "," + a_oException.StackTrace;
            AddLogLine(a_oException.GetType().ToString(), a_oException.Message, a_sComments);
        }

        public void AddExceptionLine(Exception a_oException)
        {
            AddExceptionLine(a_oException, "");
        }

        public void SetLogMode(ELogMode a_eLogMode)
        {
            m_eLogMode = a_eLogMode;
        }

        public void Close()
        {
            if (m_oLogFileWriter == null)
            {
                return;
            }

            m_oLogFileWriter.Close();
            m_oLogFileWriter = null;
        }


        private void MakeSureWriterExists()
        {
            if (m_oLogFileWriter != null)
            {
                return;
            }

            FileInfo fi = new FileInfo(m_sFileName);
            // Resuming an existing file counts only the measure used by the limit type; for a
            // lines limit, the whole file is read once.
            if (fi.Exists)
            {
                if (m_eLimitType == ELimitType.e_Bytes)
                {
                    m_iCurrentBytes = (int)fi.Length;
                }
                else
                {
                    m_iCurrentLines = iFileLines(m_sFileName);
                }
            }
            else
            {
                m_iCurrentBytes = 0;
                m_iCurrentLines = 0;
            }

            m_oLogFileWriter = new StreamWriter(m_sFileName, true);
            m_oLogFileWriter.AutoFlush = true;

            // An existing file that is already at its limit is archived right away, before the
            // first new line is written.
            CheckLimits();
        }

        private void CheckLimits()
        {
            if (m_eLimitType == ELimitType.e_Lines)
            {
                if (m_iCurrentLines < m_iMaxLines)
                {
                    return;
                }
            }
            else
            {
                if (m_iCurrentBytes < m_iMaxBytes)
                {
                    return;
                }
            }

            CopyFile();
        }

        private void CopyFile()
        {
            m_oLogFileWriter.Close();
            m_oLogFileWriter = null;
            int i = 1;
            string sArchiveFileName = string.Empty;
            string sDirectory = Path.GetDirectoryName(m_sFileName);
            do
            {
                // Tries archive_1_, archive_2_ and so on beside the log file; if archive_1_log.csv
                // already exists, log.csv becomes archive_2_log.csv.
                sArchiveFileName = Path.Combine(sDirectory, "archive_" + i.ToString() + "_" + Path.GetFileName(m_sFileName));
                i++;
            } while (File.Exists(sArchiveFileName));
            File.Move(m_sFileName, sArchiveFileName);

            CreateFile();
        }

        private void CreateFile()
        {
            m_iCurrentBytes = 0;
            m_iCurrentLines = 0;
            m_oLogFileWriter = new StreamWriter(m_sFileName, true);
            m_oLogFileWriter.AutoFlush = true;
        }

        private int iFileLines(string a_sFileName)
        {
            StreamReader o = new StreamReader(a_sFileName);
            int i = 0;
            while (o.ReadLine() != null)
            {
                i++;
            }
            o.Close();
            return i;
        }

        private void Set(string a_sFileName, ELogMode a_eLogMode, ELimitType a_eLimitType, int a_iLimit)
        {
            m_sFileName = a_sFileName;
            m_eLogMode = a_eLogMode;
            m_eLimitType = a_eLimitType;
            if (m_eLimitType == ELimitType.e_Bytes)
            {
                m_iMaxBytes = a_iLimit;
            }
            else
            {
                m_iMaxLines = a_iLimit;
            }
        }
    }
}
