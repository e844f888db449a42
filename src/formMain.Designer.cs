namespace MediaStorm
{
    partial class formMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formMain));
            this.labelArtist = new System.Windows.Forms.Label();
            this.labelAlbum = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelCurrentlyPlaying = new System.Windows.Forms.Label();
            this.panelView = new System.Windows.Forms.Panel();
            this.listPlaylist = new System.Windows.Forms.ListView();
            this.columnTitle = new System.Windows.Forms.ColumnHeader();
            this.barProgress = new System.Windows.Forms.TrackBar();
            this.timer = new System.Windows.Forms.Timer();
            this.dialogOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.dialogBrowseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitRibbon = new System.Windows.Forms.SplitContainer();
            this.labelPlaceHolderDescription = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon();
            this.dialogSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.panelView.SuspendLayout();
            this.splitRibbon.Panel1.SuspendLayout();
            this.splitRibbon.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelArtist
            // 
            this.labelArtist.AutoSize = true;
            this.labelArtist.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelArtist.Location = new System.Drawing.Point(23, 55);
            this.labelArtist.Name = "labelArtist";
            this.labelArtist.Size = new System.Drawing.Size(0, 15);
            this.labelArtist.TabIndex = 2;
            // 
            // labelAlbum
            // 
            this.labelAlbum.AutoSize = true;
            this.labelAlbum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAlbum.Location = new System.Drawing.Point(23, 75);
            this.labelAlbum.Name = "labelAlbum";
            this.labelAlbum.Size = new System.Drawing.Size(0, 15);
            this.labelAlbum.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(23, 34);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(0, 15);
            this.labelTitle.TabIndex = 0;
            // 
            // labelCurrentlyPlaying
            // 
            this.labelCurrentlyPlaying.AutoSize = true;
            this.labelCurrentlyPlaying.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentlyPlaying.Location = new System.Drawing.Point(11, 9);
            this.labelCurrentlyPlaying.Name = "labelCurrentlyPlaying";
            this.labelCurrentlyPlaying.Size = new System.Drawing.Size(118, 15);
            this.labelCurrentlyPlaying.TabIndex = 7;
            this.labelCurrentlyPlaying.Text = "Currently playing:";
            // 
            // panelView
            // 
            this.panelView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelView.BackColor = System.Drawing.Color.White;
            this.panelView.Controls.Add(this.listPlaylist);
            this.panelView.Controls.Add(this.labelCurrentlyPlaying);
            this.panelView.Controls.Add(this.labelAlbum);
            this.panelView.Controls.Add(this.labelArtist);
            this.panelView.Controls.Add(this.labelTitle);
            this.panelView.Location = new System.Drawing.Point(0, 141);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(1010, 493);
            this.panelView.TabIndex = 8;
            // 
            // listPlaylist
            // 
            this.listPlaylist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listPlaylist.BackColor = System.Drawing.Color.White;
            this.listPlaylist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTitle});
            this.listPlaylist.FullRowSelect = true;
            this.listPlaylist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listPlaylist.Location = new System.Drawing.Point(811, 37);
            this.listPlaylist.MultiSelect = false;
            this.listPlaylist.Name = "listPlaylist";
            this.listPlaylist.Size = new System.Drawing.Size(196, 453);
            this.listPlaylist.TabIndex = 9;
            this.listPlaylist.UseCompatibleStateImageBehavior = false;
            this.listPlaylist.View = System.Windows.Forms.View.Details;
            this.listPlaylist.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listPlaylist_MouseDoubleClick);
            // 
            // columnTitle
            // 
            this.columnTitle.Text = "Playlist";
            this.columnTitle.Width = 175;
            // 
            // barProgress
            // 
            this.barProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.barProgress.BackColor = System.Drawing.Color.White;
            this.barProgress.Location = new System.Drawing.Point(0, 640);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(1010, 45);
            this.barProgress.TabIndex = 9;
            this.barProgress.TickFrequency = 0;
            this.barProgress.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.barProgress.MouseCaptureChanged += new System.EventHandler(this.barProgress_MouseCaptureChanged);
            this.barProgress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.barProgress_MouseDown);
            // 
            // timer
            // 
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // dialogOpenFile
            // 
            this.dialogOpenFile.Filter = "All files|*.*";
            this.dialogOpenFile.Multiselect = true;
            this.dialogOpenFile.Title = "Select file...";
            // 
            // dialogBrowseFolder
            // 
            this.dialogBrowseFolder.Description = "Select a folder...";
            this.dialogBrowseFolder.ShowNewFolderButton = false;
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // splitRibbon
            // 
            this.splitRibbon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRibbon.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitRibbon.IsSplitterFixed = true;
            this.splitRibbon.Location = new System.Drawing.Point(0, 0);
            this.splitRibbon.Name = "splitRibbon";
            this.splitRibbon.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitRibbon.Panel1
            // 
            this.splitRibbon.Panel1.Controls.Add(this.labelPlaceHolderDescription);
            this.splitRibbon.Panel1.Tag = "";
            this.splitRibbon.Size = new System.Drawing.Size(501, 428);
            this.splitRibbon.SplitterDistance = 94;
            this.splitRibbon.SplitterWidth = 1;
            this.splitRibbon.TabIndex = 0;
            // 
            // labelPlaceHolderDescription
            // 
            this.labelPlaceHolderDescription.AutoSize = true;
            this.labelPlaceHolderDescription.Location = new System.Drawing.Point(48, 38);
            this.labelPlaceHolderDescription.Name = "labelPlaceHolderDescription";
            this.labelPlaceHolderDescription.Size = new System.Drawing.Size(105, 13);
            this.labelPlaceHolderDescription.TabIndex = 0;
            this.labelPlaceHolderDescription.Text = "Ribbon Place Holder";
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Media Storm";
            this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
            // 
            // dialogSaveFile
            // 
            this.dialogSaveFile.Title = "Save Playlist";
            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 692);
            this.Controls.Add(this.barProgress);
            this.Controls.Add(this.panelView);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "formMain";
            this.Text = "Media Storm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formMain_FormClosed);
            this.panelView.ResumeLayout(false);
            this.panelView.PerformLayout();
            this.splitRibbon.Panel1.ResumeLayout(false);
            this.splitRibbon.Panel1.PerformLayout();
            this.splitRibbon.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelArtist;
        private System.Windows.Forms.Label labelAlbum;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelCurrentlyPlaying;
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.TrackBar barProgress;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ListView listPlaylist;
        private System.Windows.Forms.OpenFileDialog dialogOpenFile;
        private System.Windows.Forms.ColumnHeader columnTitle;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog dialogBrowseFolder;
        private System.Windows.Forms.Label labelPlaceHolderDescription;
        private System.Windows.Forms.SplitContainer splitRibbon;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.SaveFileDialog dialogSaveFile;
    }
}
