namespace TrailBlazer
{
    partial class fMain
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
            this.tbFolder = new System.Windows.Forms.TextBox();
            this.bScan = new System.Windows.Forms.Button();
            this.lvCollection = new System.Windows.Forms.ListView();
            this.chTitle = new System.Windows.Forms.ColumnHeader();
            this.chTrailer = new System.Windows.Forms.ColumnHeader();
            this.bLatest = new System.Windows.Forms.Button();
            this.lbLatest = new System.Windows.Forms.ListBox();
            this.tbTrailer = new System.Windows.Forms.TextBox();
            this.pbPoster = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPoster)).BeginInit();
            this.SuspendLayout();
            // 
            // tbFolder
            // 
            this.tbFolder.Location = new System.Drawing.Point(12, 12);
            this.tbFolder.Name = "tbFolder";
            this.tbFolder.Size = new System.Drawing.Size(300, 20);
            this.tbFolder.TabIndex = 0;
            // 
            // bScan
            // 
            this.bScan.Location = new System.Drawing.Point(318, 10);
            this.bScan.Name = "bScan";
            this.bScan.Size = new System.Drawing.Size(75, 23);
            this.bScan.TabIndex = 1;
            this.bScan.Text = "Scan";
            this.bScan.Click += new System.EventHandler(this.bScan_Click);
            // 
            // lvCollection
            // 
            this.lvCollection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTitle,
            this.chTrailer});
            this.lvCollection.FullRowSelect = true;
            this.lvCollection.HideSelection = false;
            this.lvCollection.Location = new System.Drawing.Point(12, 40);
            this.lvCollection.MultiSelect = false;
            this.lvCollection.Name = "lvCollection";
            this.lvCollection.Size = new System.Drawing.Size(381, 200);
            this.lvCollection.TabIndex = 2;
            this.lvCollection.View = System.Windows.Forms.View.Details;
            this.lvCollection.SelectedIndexChanged += new System.EventHandler(this.lvCollection_SelectedIndexChanged);
            // 
            // chTitle
            // 
            this.chTitle.Text = "Title";
            this.chTitle.Width = 150;
            // 
            // chTrailer
            // 
            this.chTrailer.Text = "Trailer";
            this.chTrailer.Width = 225;
            // 
            // bLatest
            // 
            this.bLatest.Location = new System.Drawing.Point(12, 250);
            this.bLatest.Name = "bLatest";
            this.bLatest.Size = new System.Drawing.Size(75, 23);
            this.bLatest.TabIndex = 3;
            this.bLatest.Text = "Latest";
            this.bLatest.Click += new System.EventHandler(this.bLatest_Click);
            // 
            // lbLatest
            // 
            this.lbLatest.Location = new System.Drawing.Point(12, 280);
            this.lbLatest.Name = "lbLatest";
            this.lbLatest.Size = new System.Drawing.Size(381, 200);
            this.lbLatest.TabIndex = 4;
            this.lbLatest.SelectedIndexChanged += new System.EventHandler(this.lbLatest_SelectedIndexChanged);
            // 
            // tbTrailer
            // 
            this.tbTrailer.Location = new System.Drawing.Point(405, 12);
            this.tbTrailer.Name = "tbTrailer";
            this.tbTrailer.ReadOnly = true;
            this.tbTrailer.Size = new System.Drawing.Size(400, 20);
            this.tbTrailer.TabIndex = 5;
            // 
            // pbPoster
            // 
            this.pbPoster.Location = new System.Drawing.Point(405, 40);
            this.pbPoster.Name = "pbPoster";
            this.pbPoster.Size = new System.Drawing.Size(400, 440);
            this.pbPoster.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPoster.TabStop = false;
            // 
            // fMain
            // 
            this.ClientSize = new System.Drawing.Size(817, 492);
            this.Controls.Add(this.tbFolder);
            this.Controls.Add(this.bScan);
            this.Controls.Add(this.lvCollection);
            this.Controls.Add(this.bLatest);
            this.Controls.Add(this.lbLatest);
            this.Controls.Add(this.tbTrailer);
            this.Controls.Add(this.pbPoster);
            this.Name = "fMain";
            this.Text = "TrailBlazer";
            ((System.ComponentModel.ISupportInitialize)(this.pbPoster)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbFolder;
        private System.Windows.Forms.Button bScan;
        private System.Windows.Forms.ListView lvCollection;
        private System.Windows.Forms.ColumnHeader chTitle;
        private System.Windows.Forms.ColumnHeader chTrailer;
        private System.Windows.Forms.Button bLatest;
        private System.Windows.Forms.ListBox lbLatest;
        private System.Windows.Forms.TextBox tbTrailer;
        private System.Windows.Forms.PictureBox pbPoster;
    }
}
