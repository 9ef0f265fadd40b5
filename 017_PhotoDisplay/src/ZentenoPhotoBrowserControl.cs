/*
 * Shows picture files as thumbnails in a ListView and lets the host app add, remove, select and
 * request deletion of them. Each file's full path is used as the key for its ImageList image, as
 * the name of its ListView item and as that item's image key, so all lookups go by path.
 * PopulateBrowser first adds a blank placeholder for each new file and queues the path. A
 * BackgroundWorker then takes paths off that queue, builds real thumbnails with CreateThumbnail
 * and hands them to AddThumbnail, which swaps them in on the UI thread. Selection is stored in
 * mSelectedFileName and mSelectedFileIndex and reported through ImageSelectionChanged. Delete
 * actions only raise events and leave removal to the host.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PhotoDisplay
{
    public class ZentenoPhotoBrowserControl : UserControl
    {
        private delegate void AddThumbnailDelegate(string ppFileName, Image ppImage);

        /// <summary>
        /// The ID of the image property that CreateThumbnail looks for; when a file has it, its
        /// bytes are decoded in place of the full image.
        /// </summary>
        private static int THUMBNAIL_DATA = 20507;

        [Category("Photo Browser")]
        [Description("Number of items in the browser")]
        [DefaultValue(0)]
        public int Count { get { return mpImageListView.Items.Count; } }

        private int mGroupSize = 20;
        private string mSelectedFileName = null;
        private int mSelectedFileIndex = 0;
        private int mNbImageToAdd = 0;
        /// <summary>
        /// Paths accepted by the most recent PopulateBrowser call, in input order; cleared at the
        /// start of every call.
        /// </summary>
        private StringCollection mpNewImageFileNames;
        /// <summary>
        /// Queue of paths still waiting for a real thumbnail. The UI thread appends and removes
        /// entries and the worker thread takes from the front, so changes are made while holding
        /// mpFileNamesThatNeedThumbnailMutex.
        /// </summary>
        private StringCollection mpFileNamesThatNeedThumbnail;
        private bool mUseContextMenu = true;
        /// <summary>
        /// Held while PopulateBrowser adds placeholders and while AddThumbnail swaps in finished
        /// thumbnails.
        /// </summary>
        private Mutex mpImageListMutex = new Mutex();
        private Mutex mpFileNamesThatNeedThumbnailMutex = new Mutex();
        private int mThumbnailWidth = 120;
        private int mThumbnailHeight = 120;
        /// <summary>
        /// A 1x1 white bitmap that stands in for each new file until its real thumbnail arrives;
        /// the ImageList scales it to ImageSize.
        /// </summary>
        private Image mpDefaultThumbnail = null;
        private BackgroundWorker mpThumbnailWorker = null;

        private ListView mpImageListView;
        private ContextMenuStrip mpContextMenuStrip;
        private ToolStripMenuItem mpDeleteToolStripMenuItem;
        private ToolStripMenuItem mpDeleteSelectedToolStripMenuItem;
        private ImageList mpImageList;
        private Panel mpStatusPanel;
        private Label mpPhotosLabel;
        private Label mpPhotosCountLabel;
        private IContainer components;

        public delegate void ImageSelectionChangedDelegate(string ppFileName);
        public event ImageSelectionChangedDelegate ImageSelectionChanged;

        [Category("Photo Browser")]
        [Description("Selected File Name")]
        public string SelectedFileName { get { return mSelectedFileName; } }
        

        public delegate void DeleteSelectedImageDelegate(string ppFileName, int pPhotoIndex);
        public event DeleteSelectedImageDelegate DeleteSelectedImage;

        public delegate void DeleteSelectedImagesDelegate(StringCollection ppFileName, int[] pPhotoIndex);
        public event DeleteSelectedImagesDelegate DeleteSelectedImages;

        public delegate void ThumbnailCreationCompletedDelegate();
        public event ThumbnailCreationCompletedDelegate ThumbnailCreationCompleted;

        [Category("Photo Browser")]
        [Description("Use Context Menu")]
        [DefaultValue(true)]
        public bool UseContextMenu {
            get { return mUseContextMenu; }
            set { mUseContextMenu = value; }
        }

        public ZentenoPhotoBrowserControl()
        {
            try
            {
                InitializeComponent();
                CreateDefaultThumbnail();

                // The worker is added to components so that Dispose releases it together with the
                // designer-created parts.
                this.mpThumbnailWorker = new BackgroundWorker();
                this.components.Add(this.mpThumbnailWorker);
                this.mpThumbnailWorker.WorkerSupportsCancellation = false;
                this.mpThumbnailWorker.DoWork +=
                    new DoWorkEventHandler(this.mpThumbnailWorker_LoadImages_DoWork);
                this.mpThumbnailWorker.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(this.mpThumbnailWorker_RunWorkerCompleted);

                mpNewImageFileNames = new StringCollection();
                mpFileNamesThatNeedThumbnail = new StringCollection();
                mpImageList.ImageSize = new Size(mThumbnailWidth, mThumbnailHeight);
                mpImageList.ColorDepth = ColorDepth.Depth16Bit;
                mpImageListView.LargeImageList = mpImageList;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Returns true when the browser changed, meaning files were added or, with
        /// pDeleteOldImages, files were removed. Returns false when nothing changed. A file is
        /// accepted only if it is readable, is a picture and is not already shown, so repeated or
        /// known paths are skipped. The worker is restarted on every path so that queued thumbnails
        /// keep being built.
        /// </summary>
        public bool PopulateBrowser(StringCollection ppImageFileNames, bool pDeleteOldImages)
        {
            mNbImageToAdd = 0;
            mpNewImageFileNames.Clear();
            // The queue mutex is held across both the additions and the removals, because
            // RemoveImageFileFromBrowser also takes paths off the queue.
            mpFileNamesThatNeedThumbnailMutex.WaitOne();
            for (int i = 0; i < ppImageFileNames.Count; ++i)
            {
                if (PhotoDisplayUtilities.IsFileReadable(ppImageFileNames[i])
                    && PhotoDisplayUtilities.IsPictureFile(ppImageFileNames[i])
                    && !IsImageFileInBrowser(ppImageFileNames[i]))
                {
                    mpNewImageFileNames.Add(ppImageFileNames[i]);
                    mpFileNamesThatNeedThumbnail.Add(ppImageFileNames[i]);
                    ++mNbImageToAdd;
                }
            }

            int selectedIndex = -1;
            int cnt = 0;
            StringCollection imageToDelete = new StringCollection();
            // Keys not in the new list are collected first and removed afterwards, because
            // removing while looping would shift the indexes being walked. selectedIndex records
            // the position of the first key to be removed.
            if (pDeleteOldImages)
            {
                for (int i = 0; i < mpImageList.Images.Count; ++i)
                {
                    // Contains compares exact strings, so the same file written with a different
                    // path string counts as absent and is removed.
                    if (!ppImageFileNames.Contains(mpImageList.Images.Keys[i]))
                    {
                        imageToDelete.Add(mpImageList.Images.Keys[i]);
                        if (selectedIndex == -1)
                        {
                            selectedIndex = i;
                        }
                    }
                }

                cnt = imageToDelete.Count;
                for (int i = 0; i < cnt; ++i)
                {
                    RemoveImageFileFromBrowser(imageToDelete[i]);
                }
            }
            mpFileNamesThatNeedThumbnailMutex.ReleaseMutex();

            // If files were removed and none added, the item just before the first removed one is
            // selected. Example: with items a,b,c,d and a new list of a,d, b (index 1) is the
            // first removed, so index 0 (a) is selected; if the first removed was index 0, index 0
            // is kept.
            if (cnt > 0 && mNbImageToAdd == 0)
            {
                if (mpImageListView.Items.Count > 0)
                {
                    --selectedIndex;
                    if (selectedIndex < 0)
                    {
                        selectedIndex = 0;
                    }
                    SelectImage(selectedIndex, true);
                }
                RestartThumbnailWorker();
                return true;
            }

            if (mNbImageToAdd == 0)
            {
                RestartThumbnailWorker();
                return false;
            }

            // All placeholders go into the ImageList before any ListView item refers to them by
            // key, and BeginUpdate stops the list from redrawing once per item.
            mpImageListView.BeginUpdate();
            mpImageListMutex.WaitOne();
            for (int i = 0; i < mpNewImageFileNames.Count; ++i)
            {
                mpImageList.Images.Add(mpNewImageFileNames[i], mpDefaultThumbnail);
            }
            mpImageListMutex.ReleaseMutex();
            for (int i = 0; i < mpNewImageFileNames.Count; ++i)
            {
                mpImageListView.Items.Add(
                    mpNewImageFileNames[i],
                    Path.GetFileNameWithoutExtension(mpNewImageFileNames[i]),
                    mpNewImageFileNames[i]);
            }
            mpImageListView.EndUpdate();

            // At this point at least one file was added, so index 0 exists; the first newly added
            // file becomes the only selection.
            SelectImage(mpNewImageFileNames[0], true);
            UpdateImageCount();

            RestartThumbnailWorker();
            return true;
        }

        public bool PopulateBrowser(StringCollection ppImageFileNames)
        {
            return PopulateBrowser(ppImageFileNames, false);
        }

        public bool PopulateBrowser(string ppImagePath, bool pDeleteOldImages)
        {
            StringCollection colImageFileNames = new StringCollection();
            foreach (string ImageFileName in Directory.GetFiles(ppImagePath))
            {
                colImageFileNames.Add(ImageFileName);
            }
            return PopulateBrowser(colImageFileNames, pDeleteOldImages);
        }

        public bool PopulateBrowser(string ppImagePath)
        {
            return PopulateBrowser(ppImagePath, false);
        }

        /// <summary>
        /// Unlike PopulateBrowser, this builds the real thumbnail at once on the calling thread, so
        /// no placeholder or queue entry is used. It then selects the new file as the only
        /// selection.
        /// </summary>
        public void AddImageFileToBrowser(string ppImageFileName)
        {
            if (PhotoDisplayUtilities.IsFileReadable(ppImageFileName)
                && PhotoDisplayUtilities.IsPictureFile(ppImageFileName)
                && !mpImageList.Images.ContainsKey(ppImageFileName))
            {
                mpImageList.Images.Add(ppImageFileName, CreateThumbnail(ppImageFileName));
                mpImageListView.BeginUpdate();
                mpImageListView.Items.Add(
                    ppImageFileName,
                    Path.GetFileNameWithoutExtension(ppImageFileName),
                    ppImageFileName);
                mpImageListView.EndUpdate();
                SelectImage(ppImageFileName, true);
                UpdateImageCount();
            }
        }

        /// <summary>
        /// Removes the item, its image and any pending queue entry for the path. Paths that are not
        /// shown are ignored.
        /// </summary>
        public void RemoveImageFileFromBrowser(string ppImageFileName)
        {
            if (mpImageList.Images.ContainsKey(ppImageFileName))
            {
                mpImageListView.BeginUpdate();
                mpImageListView.Items.RemoveByKey(ppImageFileName);
                mpImageList.Images.RemoveByKey(ppImageFileName);
                mpImageListView.EndUpdate();
                mpFileNamesThatNeedThumbnail.Remove(ppImageFileName);
                UpdateImageCount();
            }
        }

        public bool IsImageFileInBrowser(string ppImageFileName)
        {
            return mpImageList.Images.ContainsKey(ppImageFileName);
        }

        /// <summary>
        /// Clears both the images and the ListView, then raises ImageSelectionChanged with null to
        /// signal that nothing is selected. The thumbnail queue and the stored last selection are
        /// left as they are.
        /// </summary>
        public void ClearAllFromBrowser()
        {
            this.mpImageListView.BeginUpdate();
            this.mpImageList.Images.Clear();
            this.mpImageListView.Clear();
            this.mpImageListView.EndUpdate();
            if (this.ImageSelectionChanged != null)
            {
                this.ImageSelectionChanged(null);
            }
            UpdateImageCount();
        }

        public StringCollection GetAllImageNames()
        {
            StringCollection colNames = new StringCollection();
            foreach (ListViewItem item in mpImageListView.Items)
            {
                colNames.Add(item.Name);
            }
            return colNames;
        }

        public int GetSelectedImageCount()
        {
            return this.mpImageListView.SelectedItems.Count;
        }

        public StringCollection GetSelectedImageNames()
        {
            StringCollection colNames = new StringCollection();
            foreach (ListViewItem item in mpImageListView.SelectedItems)
            {
                colNames.Add(item.Name);
            }
            return colNames;
        }

        /// <summary>
        /// Copies SelectedIndices into an array that has the same length as SelectedItems.
        /// </summary>
        public int[] GetSelectedImageIndexes()
        {
            int[] indexes = new int[mpImageListView.SelectedItems.Count];
            for (int i = 0; i < mpImageListView.SelectedItems.Count; ++i)
            {
                indexes[i] = mpImageListView.SelectedIndices[i];
            }
            return indexes;
        }

        /// <summary>
        /// Returns the selection stored by the most recent SelectImage. It may differ from the
        /// ListView's current selection, for example after a delete action clears the selection.
        /// </summary>
        public string GetLastSelectedImageName()
        {
            return mSelectedFileName;
        }

        public int GetLastSelectedImageIndex()
        {
            return this.mSelectedFileIndex;
        }

        /// <summary>
        /// All selection paths end here. The item is checked to belong to this list, optionally
        /// made the only selection, stored, focused and scrolled into view, and then
        /// ImageSelectionChanged is raised. Returns false and changes nothing for a foreign item.
        /// </summary>
        private bool SelectImage(ListViewItem ppListViewItem, bool pDeletePreviousSelection)
        {
            if (mpImageListView.Items.Contains(ppListViewItem))
            {
                if (pDeletePreviousSelection)
                {
                    mpImageListView.SelectedItems.Clear();
                }
                mSelectedFileName = ppListViewItem.Name;
                mSelectedFileIndex = ppListViewItem.Index;
                mpImageListView.Items[mSelectedFileName].Selected = true;
                mpImageListView.Items[mSelectedFileName].Focused = true;
                mpImageListView.EnsureVisible(mSelectedFileIndex);
                if (ImageSelectionChanged != null)
                {
                    ImageSelectionChanged(mSelectedFileName);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Out-of-range indexes, including negative ones and any index on an empty list, return
        /// false.
        /// </summary>
        public bool SelectImage(int ppIndex, bool pDeletePreviousSelection)
        {
            if (ppIndex >= 0 && ppIndex < mpImageListView.Items.Count)
            {
                return SelectImage(mpImageListView.Items[ppIndex], pDeletePreviousSelection);
            }
            return false;
        }

        public bool SelectImage(String ppImageFileName, bool pDeletePreviousSelection)
        {
            if (IsImageFileInBrowser(ppImageFileName))
            {
                return SelectImage(mpImageListView.Items[ppImageFileName], pDeletePreviousSelection);
            }
            return false;
        }

        public void SetContextMenu(ContextMenuStrip pContextMenuStrip)
        {
            this.mpContextMenuStrip = pContextMenuStrip;
        }

        /// <summary>
        /// Adding an item that is already present is ignored, so an item is never listed twice.
        /// </summary>
        public void AddContextMenuItem(ToolStripMenuItem ppMenuItem)
        {
            if (!mpContextMenuStrip.Items.Contains(ppMenuItem))
            {
                mpContextMenuStrip.Items.Add(ppMenuItem);
            }
        }

        public bool RemoveContextMenuItem(ToolStripMenuItem ppMenuItem)
        {
            if (mpContextMenuStrip.Items.Contains(ppMenuItem))
            {
                mpContextMenuStrip.Items.Remove(ppMenuItem);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Places the count label directly after the caption label, then shows the current number
        /// of items.
        /// </summary>
        public void UpdateImageCount()
        {
            mpPhotosCountLabel.Left = mpPhotosLabel.Right;

            int nbImages = mpImageListView.Items.Count;
            mpPhotosCountLabel.Text = nbImages.ToString();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // At design time the child controls are removed and only a dark background is painted.
            if (this.DesignMode)
            { // draw a default screen
                this.Controls.Clear();

                Graphics g = e.Graphics;

                g.Clear(SystemColors.ControlDark);
            }
            else
            {
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Builds a thumbnail of mThumbnailWidth x mThumbnailHeight with the image centred and its
        /// aspect ratio kept, plus a one-pixel light gray border. It is called on the worker thread
        /// for queued files and on the UI thread by AddImageFileToBrowser.
        /// </summary>
        internal Image CreateThumbnail(string ppFilename)
        {
            Image image;
            Stream fs = new FileStream(ppFilename, FileMode.Open, FileAccess.Read);

            // Opened with image data validation off, so property IDs can be read before the full
            // picture is decoded.
            Image tempImage = Image.FromStream(fs, false, false);
            PropertyItem pItem = null;

            for (int i = 0; i < tempImage.PropertyIdList.Length; ++i)
            {
                if (tempImage.PropertyIdList[i] == ZentenoPhotoBrowserControl.THUMBNAIL_DATA)
                {
                    pItem = tempImage.GetPropertyItem(ZentenoPhotoBrowserControl.THUMBNAIL_DATA);
                    break;
                }
            }
            
            if (tempImage != null)
            {
                tempImage.Dispose();
            }

            // The embedded property bytes are decoded when present. Otherwise the whole file is
            // decoded from the same stream.
            if (pItem != null)
            {
                byte[] imgBytes = pItem.Value;
                MemoryStream imgStream = new MemoryStream(imgBytes.Length);
                imgStream.Write(imgBytes, 0, imgBytes.Length);
                image = CopyImage(imgStream);
                imgStream.Close();
            }
            else
            {
                image = CopyImage(fs);
            }
            fs.Close();

            Bitmap bmp = new Bitmap(mThumbnailWidth, mThumbnailHeight);

            int y = 0;
            int x = 0;

            int neww = mThumbnailWidth;
            int newh = mThumbnailHeight;


            // The longer side is fitted to the box and the shorter side is centred. Example: a
            // 4000x3000 landscape gives newh = 3000*120/4000 = 90 and y = (120-90)/2 = 15. A
            // square image goes to the portrait branch and gets neww = 120 and x = 0.
            if (image.Height < image.Width)
            { //landscape
                newh = image.Height * neww / image.Width;
                y = (bmp.Width - newh) / 2;
            }
            else
            { // portrait
                neww = image.Width * newh / image.Height;
                x = (bmp.Height - neww) / 2;
            }

            Graphics graphics = Graphics.FromImage(bmp);
            Pen pen = new Pen(Color.LightGray, 1.0f);
            graphics.DrawRectangle(pen, 0, 0, bmp.Width - 1, bmp.Height - 1);
            graphics.DrawImage(image, x, y, neww, newh);

            // Forces a full garbage collection after every thumbnail is built.
            GC.Collect();
            return bmp;
        }

        /// <summary>
        /// new Bitmap copies the pixels into a bitmap that no longer depends on the stream, so the
        /// caller can close the stream afterwards.
        /// </summary>
        private static Image CopyImage(Stream ppStream)
        {
            using (Image source = Image.FromStream(ppStream))
            {
                return new Bitmap(source);
            }
        }

        /// <summary>
        /// Builds the 1x1 white placeholder that PopulateBrowser adds for each new file.
        /// </summary>
        internal void CreateDefaultThumbnail()
        {
            Bitmap bmp = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(bmp);
            Rectangle rect = new Rectangle(0, 0, bmp.Width - 1, bmp.Height - 1);

            Brush cleanBrush = new SolidBrush(Color.White);
            graphics.FillRectangle(cleanBrush, rect);

            mpDefaultThumbnail = bmp;
        }

        /// <summary>
        /// Starts the worker only if it is idle. While it is busy, paths added to the queue are
        /// still handled, because DoWork keeps looping until the queue is empty.
        /// </summary>
        private void RestartThumbnailWorker()
        {
            if (this.mpThumbnailWorker != null)
            {
                if (this.mpThumbnailWorker.IsBusy == false)
                {
                    this.mpThumbnailWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// When called from the worker thread, this re-runs itself on the UI thread through a
        /// synchronous Invoke, so the worker waits until the swap is done. The image is replaced
        /// only if its key is still present, so a thumbnail for a file removed in the meantime is
        /// dropped. Remove-then-Add moves the image to the end of the ImageList; items find their
        /// image by key, so they still show the right picture.
        /// </summary>
        private void AddThumbnail(string ppFileName, Image ppImage)
        {
            if (!this.Disposing)
            {
                if (this.InvokeRequired)
                {
                    AddThumbnailDelegate addThumbnailDelegate =
                        new AddThumbnailDelegate(AddThumbnail);
                    this.Invoke(addThumbnailDelegate, new object[] { ppFileName, ppImage });
                }
                else
                {
                    mpImageListMutex.WaitOne();
                    mpImageListView.BeginUpdate();
                    if (mpImageList.Images.ContainsKey(ppFileName))
                    {
                        mpImageList.Images.RemoveByKey(ppFileName);
                        mpImageList.Images.Add(ppFileName, ppImage);
                    }
                    mpImageListView.EndUpdate();
                    mpImageListMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// A left click on empty space does nothing. A right click selects the clicked item without
        /// clearing other selections and then shows the menu. A right click does nothing when the
        /// context menu is disabled or no item was hit.
        /// </summary>
        private void mpImageListView_MouseClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = mpImageListView.HitTest(e.X, e.Y).Item;
            if (e.Button == MouseButtons.Left)
            {
                if (item != null)
                {
                    SelectImage(item, false);
                }
            }
            else if (e.Button == MouseButtons.Right && item != null && mUseContextMenu)
            {
                SelectImage(item, false);
                // Delete-selected is enabled only when more than one item is selected.
                if (this.GetSelectedImageCount() > 1)
                {
                    this.mpDeleteSelectedToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.mpDeleteSelectedToolStripMenuItem.Enabled = false;
                }
                mpContextMenuStrip.Show(this, e.X, e.Y);
            }
        }

        private void mpImageListView_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete only raises DeleteSelectedImages; removing the items is left to the handler.
            if (e.KeyCode == Keys.Delete)
            {
                if (this.DeleteSelectedImages != null)
                {
                    this.DeleteSelectedImages(
                        this.GetSelectedImageNames(),
                        this.GetSelectedImageIndexes());
                }
            }
            else if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                && mpImageListView.SelectedIndices.Count > 0)
            {
                this.SelectImage(mpImageListView.SelectedIndices[0], true);
            }
        }

        /// <summary>
        /// Passes the stored last selection to the handler, then clears the ListView selection; the
        /// stored name and index stay unchanged.
        /// </summary>
        private void mpDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.DeleteSelectedImage != null)
            {
                this.DeleteSelectedImage(this.mSelectedFileName, this.mSelectedFileIndex);
            }
            this.mpImageListView.SelectedItems.Clear();
            UpdateImageCount();
        }

        private void mpDeleteSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.DeleteSelectedImages != null)
            {
                this.DeleteSelectedImages(
                        this.GetSelectedImageNames(),
                        this.GetSelectedImageIndexes());
            }
            this.mpImageListView.SelectedItems.Clear();
            UpdateImageCount();
        }

        // Thumbnail Worker
        private void mpThumbnailWorker_LoadImages_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each path is taken off the queue under the mutex before its thumbnail is built, so a
            // file whose thumbnail fails is not retried. The loop continues until the queue is
            // found empty.
            if (mpFileNamesThatNeedThumbnail.Count > 0)
            {
                do
                {
                    this.mpFileNamesThatNeedThumbnailMutex.WaitOne();
                    String lFileName = mpFileNamesThatNeedThumbnail[0];
                    mpFileNamesThatNeedThumbnail.RemoveAt(0);
                    this.mpFileNamesThatNeedThumbnailMutex.ReleaseMutex();
                    this.AddThumbnail(lFileName, this.CreateThumbnail(lFileName));
                }
                while (mpFileNamesThatNeedThumbnail.Count > 0);
            }
        }

        private void mpThumbnailWorker_RunWorkerCompleted(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // When CreateThumbnail throws, the worker stops; restarting it continues with the rest
            // of the queue. ThumbnailCreationCompleted is raised only after a run without an
            // error.
            if (e.Error != null)
            {
                RestartThumbnailWorker();
                return;
            }
            if (this.ThumbnailCreationCompleted != null)
            {
                this.ThumbnailCreationCompleted();
            }
        }

        /// <summary>
        /// components holds the worker, the image list and the designer-created context menu, so
        /// disposing it releases all of them. The finally block makes sure base disposal still runs
        /// if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ZentenoPhotoBrowserControl));
            this.mpImageListView = new System.Windows.Forms.ListView();
            this.mpImageList = new System.Windows.Forms.ImageList(this.components);
            this.mpContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpDeleteSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpStatusPanel = new System.Windows.Forms.Panel();
            this.mpPhotosCountLabel = new System.Windows.Forms.Label();
            this.mpPhotosLabel = new System.Windows.Forms.Label();
            this.mpContextMenuStrip.SuspendLayout();
            this.mpStatusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpImageListView
            // 
            resources.ApplyResources(this.mpImageListView, "mpImageListView");
            this.mpImageListView.HideSelection = false;
            this.mpImageListView.LargeImageList = this.mpImageList;
            this.mpImageListView.MinimumSize = new System.Drawing.Size(100, 100);
            this.mpImageListView.Name = "mpImageListView";
            this.mpImageListView.UseCompatibleStateImageBehavior = false;
            this.mpImageListView.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.mpImageListView_MouseClick);
            this.mpImageListView.KeyUp +=
                new System.Windows.Forms.KeyEventHandler(this.mpImageListView_KeyUp);
            // 
            // mpImageList
            // 
            this.mpImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            resources.ApplyResources(this.mpImageList, "mpImageList");
            this.mpImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mpContextMenuStrip
            // 
            this.mpContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mpDeleteToolStripMenuItem,
                this.mpDeleteSelectedToolStripMenuItem});
            this.mpContextMenuStrip.Name = "mpContextMenuStrip";
            resources.ApplyResources(this.mpContextMenuStrip, "mpContextMenuStrip");
            // 
            // mpDeleteToolStripMenuItem
            // 
            this.mpDeleteToolStripMenuItem.Name = "mpDeleteToolStripMenuItem";
            resources.ApplyResources(this.mpDeleteToolStripMenuItem, "mpDeleteToolStripMenuItem");
            this.mpDeleteToolStripMenuItem.Click +=
                new System.EventHandler(this.mpDeleteToolStripMenuItem_Click);
            // 
            // mpDeleteSelectedToolStripMenuItem
            // 
            this.mpDeleteSelectedToolStripMenuItem.Name = "mpDeleteSelectedToolStripMenuItem";
            resources.ApplyResources(this.mpDeleteSelectedToolStripMenuItem, "mpDeleteSelectedToolStripMenuItem");
            this.mpDeleteSelectedToolStripMenuItem.Click +=
                new System.EventHandler(this.mpDeleteSelectedToolStripMenuItem_Click);
            // 
            // mpStatusPanel
            // 
            this.mpStatusPanel.BackColor = System.Drawing.Color.Transparent;
            this.mpStatusPanel.Controls.Add(this.mpPhotosCountLabel);
            this.mpStatusPanel.Controls.Add(this.mpPhotosLabel);
            resources.ApplyResources(this.mpStatusPanel, "mpStatusPanel");
            this.mpStatusPanel.MinimumSize = new System.Drawing.Size(100, 22);
            this.mpStatusPanel.Name = "mpStatusPanel";
            // 
            // mpPhotosCountLabel
            // 
            resources.ApplyResources(this.mpPhotosCountLabel, "mpPhotosCountLabel");
            this.mpPhotosCountLabel.Name = "mpPhotosCountLabel";
            // 
            // mpPhotosLabel
            // 
            resources.ApplyResources(this.mpPhotosLabel, "mpPhotosLabel");
            this.mpPhotosLabel.Name = "mpPhotosLabel";
            // 
            // ZentenoPhotoBrowserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mpImageListView);
            this.Controls.Add(this.mpStatusPanel);
            this.Name = "ZentenoPhotoBrowserControl";
            this.mpContextMenuStrip.ResumeLayout(false);
            this.mpStatusPanel.ResumeLayout(false);
            this.mpStatusPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
