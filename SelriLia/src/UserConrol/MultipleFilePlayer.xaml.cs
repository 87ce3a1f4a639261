/*
 * Shows one evidence file at a time in one of five panels chosen by the file's extension.
 * SetDocumentView lowercases the extension and hands the path to a SetCanvasWith method for that
 * kind of file. Each of these methods calls SetVisibale. SetVisibale hides all panels registered
 * in AllControls, clears the document viewer, unloads the PDF panel, blanks the music player's
 * time, and then shows the target panel. XPS open errors go to evidenceErrorCallback. Unknown
 * extensions change nothing.
 */
using SelriLia.src.Evidence;
using MoonPdfLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using log4net;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;

namespace SelriLia.UserConrol
{
    /// <summary>
    /// MultipleFilePlayer.xaml 的交互逻辑
    /// </summary>
    public partial class MultipleFilePlayer : System.Windows.Controls.UserControl
    {
        public delegate void EvidenceErrorCallback(string msg);
        /// <summary>
        /// Receives the text of an XPS open failure; when it is null, the error is dropped because
        /// it is invoked with ?.
        /// </summary>
        public EvidenceErrorCallback evidenceErrorCallback;

        /// <summary>
        /// Pairs a show type with the panel that displays it, so SetVisibale(EvidenceShowDataType)
        /// can find the panel.
        /// </summary>
        private class ElementData
        {
            public EvidenceShowDataType type;
            public FrameworkElement element;
        }

        /// <summary>
        /// Holds exactly the five panels added in the constructor; SetVisibale loops over all of
        /// them.
        /// </summary>
        private List<ElementData> AllControls;

        private string _path;
        static readonly string CACHE_PATH;

        public MultipleFilePlayer()
        {
            InitializeComponent();
            // Built after InitializeComponent because the panel fields are only assigned there.
            AllControls = new List<ElementData>
            {
                new ElementData { type = EvidenceShowDataType.Pdf, element = PdfPanel },
                new ElementData { type = EvidenceShowDataType.Xps, element = XPSPanel },
                new ElementData { type = EvidenceShowDataType.Music, element = MediaPanel },
                new ElementData { type = EvidenceShowDataType.Video, element = VideoMediaPanel },
                new ElementData { type = EvidenceShowDataType.Image, element = ImagePanel }
            };
        }

        private void SetCanvasWithPDF(string Path)
        {
            // SetVisibale must come first: it calls Unload on PdfPanel, so opening the file before
            // it would unload the new document.
            SetVisibale(PdfPanel);
            PdfPanel.OpenFile(Path);
        }

        /// <summary>
        /// XPS 文档在界面线程打开（文档对象属于界面线程）；打开失败通过 evidenceErrorCallback 提示
        /// </summary>
        private Task SetCanvasWithXPS(string Path)
        {
            // Must precede the assignment below, because SetVisibale sets Document to null on
            // every DocumentViewer.
            SetVisibale(XPSPanel);
            try
            {
                // 文档的页按需从包中读出，所以包保持打开
                XpsDocument document = new XpsDocument(Path, FileAccess.Read);
                XPSPanel.Document = document.GetFixedDocumentSequence();
            }
            catch (Exception e)
            {
                // Failures from opening the package or reading its sequence are caught here, so
                // the panel stays visible but empty and nothing is rethrown.
                evidenceErrorCallback?.Invoke("文件打开失败：" + e.Message);
            }
            // All work is done synchronously, so the await in SetDocumentView finishes at once.
            return Task.CompletedTask;
        }

        private void SetCanvasWithImage(string Path)
        {
            // The path must be absolute, since a relative string makes the Uri constructor throw.
            Uri uri = new Uri(Path);
            BitmapImage image = new BitmapImage(uri);
            // Uniform scales the image to fit while keeping its aspect ratio.
            ImagePanel.Stretch = System.Windows.Media.Stretch.Uniform;
            ImagePanel.Source = image;

            SetVisibale(ImagePanel);
        }

        private void SetCanvasWithMedia(string Path)
        {
            // If the last media was left in Play, it is switched to Stop and the method calls
            // itself once; that second call sees Stop, skips this branch, and the recursion ends
            // at depth one.
            if (MediaPanel.MediaElement.LoadedBehavior == MediaState.Play)
            {
                MediaPanel.MediaElement.LoadedBehavior = MediaState.Stop;
                SetCanvasWithMedia(Path);
                return;
            }
            // The panels are switched first: a player that is hidden stops, so the new media starts after.
            SetVisibale(MediaPanel);
            // Stops the player, drops the old source and blanks the time before the new Uri is
            // set.
            MediaPanel.ClearPlayer();
            MediaPanel.source = new Uri(Path);
            // Play is set last, and it is the state that the check at the top of this method tests
            // on the next call.
            MediaPanel.MediaElement.LoadedBehavior = MediaState.Play;
        }

        private void SetCanvasWithVideoMedia(string Path)
        {
            SetVisibale(VideoMediaPanel);
            VideoMediaPanel.Show(Path);
        }

        public async Task SetDocumentView(string path)
        {
            // GetExtension includes the dot and gives an empty string when there is none, which
            // falls to default; a null path yields null and makes ToLower throw.
            string extension = Path.GetExtension(path);
            // Lowercasing lets ".PDF" or ".Jpg" match the cases below.
            extension = extension.ToLower();
            switch (extension)
            {
                // Word and XPS extensions all go to the XPS viewer.
                case ".doc":
                case ".docx":
                case ".xps":
                    await SetCanvasWithXPS(path);
                    break;
                case ".pdf":
                    SetCanvasWithPDF(path);
                    break;
                case ".mp3":
                case ".wav":
                    SetCanvasWithMedia(path);
                    break;
                case ".jpg":
                case ".png":
                case ".gif":
                case ".bmp":
                case ".jpeg":
                    SetCanvasWithImage(path);
                    break;
                case ".mp4":
                    SetCanvasWithVideoMedia(path);
                    break;
                // Unsupported extensions leave the current panel and its content unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides every panel, the target included, and runs each panel type's cleanup before
        /// showing the target, so switching back to the same panel still clears it.
        /// </summary>
        private void SetVisibale(FrameworkElement obj)
        {
            foreach (ElementData ele in AllControls)
            {
                ele.element.Visibility = Visibility.Hidden;
                if(ele.element is DocumentViewer)
                {
                    DocumentViewer panel = ele.element as DocumentViewer;
                    panel.Document = null;//最后使用完内存增加的bug
                }
                if (ele.element is MoonPdfPanel)
                {
                    MoonPdfPanel panel = ele.element as MoonPdfPanel;
                    panel.Unload();
                }
                if(ele.element is MusicPlayer)
                {
                    MusicPlayer panel = ele.element as MusicPlayer;
                    panel.RemoveData();//同意操作清理媒体相关
                }
            }

            // The target is shown even if it is not in AllControls.
            obj.Visibility = Visibility.Visible;
        }

        public void SetVisibale(EvidenceShowDataType type)
        {
            // Looks up the panel for the type; an unregistered type gives null and the exception
            // below.
            var obj = AllControls.FirstOrDefault(item => item.type == type);
            if(obj == null)
            {
                throw new Exception("找不到对应界面");
            }

            SetVisibale(obj.element);
        }
        /// <summary>
        /// 显示或隐藏整个播放器（会议窗口退出、切换到视频时隐藏）
        /// </summary>
        public void SetVisible(Visibility visibility)
        {
            // Changes only the control's own Visibility; the inner panels keep their states.
            Visibility = visibility;
        }

        /// <summary>
        /// Clears both players; the null checks cover a call made before InitializeComponent has
        /// assigned the panels.
        /// </summary>
        public void ClearMedia()
        {
            if(MediaPanel != null)
            {
                MediaPanel.ClearPlayer();
            }
            if (VideoMediaPanel != null)
            {
                VideoMediaPanel.ClearPlayer();
            }
        }
    }
}
