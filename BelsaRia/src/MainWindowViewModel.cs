/*
 * Drives a self-updater window and exposes bindable title, version, progress, status and error-tip
 * properties. On construction it prepares a temporary extraction folder under the updater's base
 * directory and stops running SelriLia processes. UpdateCommand runs the whole update on a pool
 * thread: it downloads the patch zip, extracts it, copies the extracted tree over the parent
 * directory of the updater, imports a registry file, deletes the temporaries and runs the
 * configured batch files, raising progress at fixed steps. Any exception in that chain resets the
 * status to Ready, shows the tip and writes the error to the Windows Application event log.
 * RunCommand starts the updated program and shuts the updater down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using BelsaRia.Core;

namespace BelsaRia
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        public MainWindowViewModel()
        {
            TipVisibility = Visibility.Collapsed;
            compressionProvider = new ZIPCompression();
            Title = ParameterHelper.Title;
            CVersion = ParameterHelper.CVersion;
            LVersion = ParameterHelper.LVersion;

            // Both commands are built without a canExecute delegate, so TFCommand.CanExecute
            // returns true for them in every state.
            UpdateCommand = new TFCommand<object>(UpdateExecute);

            RunCommand = new TFCommand<object>(RunExecute);

            // Field initializers for updatePath and tempExtractPath run before this body, so they
            // are set here. basePath is the parent of the updater's own directory (C:\App\Updater\
            // gives C:\App) and is the install directory that files are copied into.
            basePath = updatePath.Parent.FullName;
            if (!Directory.Exists(tempExtractPath))
            {
                Directory.CreateDirectory(tempExtractPath);
            }

            // Close the SelriLia.exe process by name, because a running program may keep some files from being updated
            // 关闭SelriLia.exe进程（[这里通过进程名称来关闭]）。因为当前主程序没关闭，可能会导致部分文件无法更新
            Process[] runningProcess = Process.GetProcessesByName("SelriLia");
            if (runningProcess == null)
                return;
            foreach (var process in runningProcess)
                process.Kill();
        }

        #region 属性 // Properties
        /// <summary>
        /// 更新命令
        /// </summary>
        public TFCommand<object> UpdateCommand { get; set; }

        /// <summary>
        /// 运行命令
        /// </summary>
        public TFCommand<object> RunCommand { get; set; }

        string _Title;/// <summary>
                      /// 更新窗口标题
                      /// </summary>
        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }

        string _cversion;/// <summary>
                         /// 当前版本号
                         /// </summary>
        public string CVersion
        {
            get { return _cversion; }
            set { SetProperty(ref _cversion, value); }
        }

        string _lversion;/// <summary>
                         /// 最新可用版本号
                         /// </summary>
        public string LVersion
        {
            get { return _lversion; }
            set { SetProperty(ref _lversion, value); }
        }

        /// <summary>
        /// Percentage on a 0–100 scale; UpdateExecute sets it to 5, 30, 60 and 100 as stages
        /// finish.
        /// </summary>
        float _TaskProgressRatio;/// <summary>
                                 /// 更新进度
                                 /// </summary>
        public float TaskProgressRatio
        {
            get { return _TaskProgressRatio; }
            set { SetProperty(ref _TaskProgressRatio, value); }
        }

        UpdateStatusType _UpdateStatus;/// <summary>
                                       /// 更新状态
                                       /// </summary>
        public UpdateStatusType UpdateStatus
        {
            get { return _UpdateStatus; }
            set { SetProperty(ref _UpdateStatus, value); }
        }

        public Visibility _TipVisibility;/// <summary>
                                         /// 是否显示异常提示
                                         /// </summary>
        public Visibility TipVisibility
        {
            get { return _TipVisibility; }
            set { SetProperty(ref _TipVisibility, value); }
        }
        #endregion

        private void UpdateExecute(object obj)
        {
            TipVisibility = Visibility.Collapsed;
            // The work runs on a thread pool task, so the window stays responsive and the property
            // setters below raise PropertyChanged from that pool thread.
            Task.Run(async () =>
           {
               try
               {
                   // Steps run strictly in order because each one reads what the previous
                   // produced: the zip on disk, then the extracted folder. A throw at any step
                   // skips all later steps and jumps to the catch.
                   UpdateStatus = UpdateStatusType.Running;
                   TaskProgressRatio = 5;
                   await DownloadFile();
                   TaskProgressRatio = 30;
                   await Task.Delay(TimeSpan.FromSeconds(0.2));
                   ExtractFile();
                   TaskProgressRatio = 60;
                   await Task.Delay(TimeSpan.FromSeconds(0.2));
                   CopyAndReplaceFile(tempExtractPath, basePath);
                   await Task.Delay(TimeSpan.FromSeconds(0.2));
                   // regedit is started and not waited on, so cleanup and the batch files begin
                   // immediately afterwards.
                   UpdateRegedit();
                   ClearTempFiles();
                   ExecuteBatFiles();

                   TaskProgressRatio = 100;
                   UpdateStatus = UpdateStatusType.End;

               }
               catch (Exception e)
               {
                   // Ready lets the user start again. Temporary files from the failed run are not
                   // removed here, and a later run downloads again to the same zip name.
                   UpdateStatus = UpdateStatusType.Ready;
                   TipVisibility = Visibility.Visible;

                   // The event source is registered under the Application log on first use and
                   // reused afterwards. Every error logged by this class uses event ID 1 and
                   // category 1.
                   if (!EventLog.SourceExists(eventSourceName))
                       EventLog.CreateEventSource(eventSourceName, "Application");
                   EventLog.WriteEntry(eventSourceName,
                       e.ToString(),
                       EventLogEntryType.Error, 1, 1);  // 事件ID=1

               }
           });
        }

        private void RunExecute(object obj)
        {
            // Launches the main program from the install directory and then ends the updater.
            Process.Start(basePath + "\\SelriLia.exe");
            Application.Current.Shutdown();
        }

        /// <summary>
        /// 拷贝文件到安装目录并覆盖文件
        /// </summary>
        /// <param name="aSourcePath"></param>
        /// <param name="aDestinationPath"></param>
        public void CopyAndReplaceFile(string aSourcePath, string aDestinationPath)
        {
            // Walks the source tree depth-first, mirroring each subdirectory under
            // aDestinationPath and overwriting files of the same name. A destination folder is
            // created only while processing an entry inside it, so an empty source subdirectory is
            // not recreated.
            var vDir = new DirectoryInfo(aSourcePath);//根目录  
            FileSystemInfo[] fileinfo = vDir.GetFileSystemInfos();  //返回目录中所有文件和子目录  
            foreach (FileSystemInfo fi in fileinfo)
            {
                if (fi is DirectoryInfo)     //判断是否文件夹  
                {
                    if (!Directory.Exists(aDestinationPath))
                    {
                        Directory.CreateDirectory(aDestinationPath);   //目标目录下不存在此文件夹即创建子文件夹  
                    }
                    CopyAndReplaceFile(fi.FullName, aDestinationPath + "\\" + fi.Name);    //递归调用复制子文件夹  
                }
                else
                {
                    if (!Directory.Exists(aDestinationPath))
                    {
                        Directory.CreateDirectory(aDestinationPath);   //目标目录下不存在此文件夹即创建子文件夹  
                    }
                    Console.WriteLine(fi.FullName + "  to " + aDestinationPath + "\\" + fi.Name);
                    // The check uses the source file's folder. For example, Setup.exe in a folder
                    // ending in \AutoUpdate, copied when DateTime.Now.Millisecond is 42, lands as
                    // Setup42.exe instead of replacing Setup.exe.
                    if (Path.GetDirectoryName(fi.FullName).EndsWith("\\AutoUpdate"))//处理更新器自身更新的问题
                    {
                        string fname = Path.GetFileNameWithoutExtension(fi.Name) + DateTime.Now.Millisecond + Path.GetExtension(fi.Name);
                        File.Copy(fi.FullName, aDestinationPath + "\\" + fname, true);       //不是文件夹即复制文件，true表示可以覆盖同名文件  
                    }
                    else
                    {
                        File.Copy(fi.FullName, aDestinationPath + "\\" + fi.Name, true);       //不是文件夹即复制文件，true表示可以覆盖同名文件  
                    }
                }
            }
        }

        public void UpdateRegedit()
        {
            // /s makes regedit import the file without prompting. The path points into basePath,
            // so it reads the UpdateVersion.reg that CopyAndReplaceFile placed there if the patch
            // contained one.
            Process.Start("regedit.exe", $"/s \"{basePath}\\UpdateVersion.reg\"");
        }

        public void ClearTempFiles()
        {
            // Deletes the extracted tree recursively. updatePatchName is relative, so the zip is
            // removed from the current working directory, the same place DownloadFile wrote it.
            Directory.Delete(tempExtractPath, true);
            File.Delete(updatePatchName);
        }

        private readonly DirectoryInfo updatePath = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        private readonly ICompressionProvider compressionProvider;
        private readonly string basePath;
        /// <summary>
        /// Relative name: DownloadFile, ExtractFile and ClearTempFiles all resolve it against the
        /// current working directory, not basePath.
        /// </summary>
        private const string updatePatchName = "updatePatch.zip";
        private readonly string tempExtractPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updateTemp");

        void ExtractFile()
        {
            // The DLL check only looks at the top level of updateTemp. Deleting it there means
            // CopyAndReplaceFile never copies it over the installed one.
            compressionProvider.Extract(updatePatchName, tempExtractPath);
            if (File.Exists(tempExtractPath + @"\d3dcompiler_47.dll"))
            {
                File.Delete(tempExtractPath + @"\d3dcompiler_47.dll");
            }
        }

        void ExecuteBatFiles()
        {
            // A null or empty list means there is nothing to run. Otherwise the files run in array
            // order, one after another, because ExecuteBat waits for each to exit.
            if (ParameterHelper.BatFiles == null || ParameterHelper.BatFiles.Length == 0)
            {
                return;
            }
            foreach (var item in ParameterHelper.BatFiles)
            {
                ExecuteBat(item);
            }
        }

        #region 通知外观实现 // Appearance notification implementation
        public event PropertyChangedEventHandler PropertyChanged;

        void SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            // Equal values raise no event, so setting TaskProgressRatio to 5 twice notifies only
            // once. propertyName is filled by the compiler with the calling property's name.
            if (EqualityComparer<T>.Default.Equals(storage, value)) return;
            storage = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region  文件下载和解压操作
        private readonly string eventSourceName = "BelsaRia";

        /// <summary>
        /// 异步下载文件
        /// </summary>
        /// <returns></returns>
        public async Task DownloadFile()
        {
            using (var client = new WebClient())
            {
                // Errors from the download propagate to the catch in UpdateExecute and stop the
                // update before extraction.
                await client.DownloadFileTaskAsync(new Uri(ParameterHelper.Url), updatePatchName);
            }
        }
        public void UpdateProgress(int aCurrent, int aPercent)
        {
            // Copies aPercent into the progress and marks the status End only when it equals 1.
            TaskProgressRatio = aPercent;
            if (aPercent == 1)
                UpdateStatus = UpdateStatusType.End;
        }

        /// <summary>
        /// 执行bat文件
        /// </summary>
        /// <param name="batFile"></param>
        public void ExecuteBat(string batFile)
        {
            try
            {
                // Each process is waited on and then closed. Any exception, including a missing
                // file, is logged and swallowed, so ExecuteBatFiles moves on and the update still
                // finishes with status End.
                Process p = new Process();
                p.StartInfo.Verb = "runas";
                p.StartInfo.FileName = batFile;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardError = false;
                p.StartInfo.CreateNoWindow = false;//创建进程窗口
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                p.WaitForExit();
                p.Close();
            }
            catch (Exception e)
            {
                if (!EventLog.SourceExists(eventSourceName))
                    EventLog.CreateEventSource(eventSourceName, "Application");
                EventLog.WriteEntry(eventSourceName,
                    e.ToString(),
                    EventLogEntryType.Error, 1, 1);  // 事件ID=1
            }
        }
        #endregion
    }
}
