/*
 * Scans the iTunes library through COM and deletes file tracks whose location comes back null,
 * logging each removal in the list box and showing progress in the status strip. The CleanUp
 * button runs the whole scan synchronously inside its click handler. The donate link opens a web
 * page in the default browser, and the rest is designer layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using iTunesLib;
using System.Diagnostics;

namespace iTunesDeleteDead
{
    public class frmCleanUpItunes : Form
    {
        private IContainer components;
        private Button button_CleanUp;
        private ListBox listBox_DeletedItems;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel toolStripStatusLabel_Status;
        private GroupBox groupBox1;
        private LinkLabel linkLabel_Donate;

        public frmCleanUpItunes()
        {
            InitializeComponent();
        }

        private void button_CleanUp_Click(object sender, EventArgs e)
        {
            // Delete all file tracks whose file location no longer exists.
            int deleted = 0;
            int trackCount = 0;
            // Drives the progress bar and is post-incremented, so values run from 0 to
            // trackCount-1; for example, 3 tracks give 0, 1, 2 against a maximum of 3.
            int counter = 0;

            toolStripProgressBar.Style = ProgressBarStyle.Continuous;
            toolStripProgressBar.Minimum = 0;

            //Get an instance of the iTunes application
            iTunesApp app = new iTunesApp();
            //Get a reference to the library playlist
            IITTrackCollection tracks = app.LibraryPlaylist.Tracks;

            //Iterate through all of the tracks in the collection
            trackCount = tracks.Count;

            toolStripProgressBar.Maximum = trackCount;
            // Clearing first makes each click start a fresh log under the two header lines.
            listBox_DeletedItems.Items.Clear();

            listBox_DeletedItems.Items.Add("Searching...");
            listBox_DeletedItems.Items.Add(" ");

            // Indexes are 1-based and walked from the end, so any reindexing after a Delete only
            // touches positions already visited; an empty library skips the loop.
            for (int k = trackCount; k != 0; k--)
            {
                // The `as` cast yields null for entries that don't expose the file-or-CD
                // interface; those are skipped but still advance the progress bar.
                IITFileOrCDTrack track = tracks[k] as IITFileOrCDTrack;

                if (track == null)
                {
                    toolStripProgressBar.Value = counter++;
                    continue;
                }

                // CD tracks also pass the cast, so the Kind test is what limits deletion to file
                // tracks.
                if (track.Kind == ITTrackKind.ITTrackKindFile && track.Location == null)
                {
                    toolStripStatusLabel_Status.Text = track.Location; 
                    deleted += 1;
                    // The log entry is built from the track's properties before Delete runs.
                    listBox_DeletedItems.Items.Add("Track Name: " + track.Name + " Artist: " + track.Artist);
                    track.Delete();
                }
                else
                {
                    toolStripStatusLabel_Status.Text = "Location: " + track.Location;
                }
                toolStripProgressBar.Value = counter++;
            }

            // The total goes both to the log and to a modal box that blocks until dismissed.
            listBox_DeletedItems.Items.Add(String.Format("Done. {0} tracks were Deleted.", deleted));
            MessageBox.Show(String.Format("Done, {0} tracks were Deleted.", deleted));
        }

        private void linkLabel_Donate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address through the shell, so the default browser handles it.
            Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=donate%40donations%2eexample&lc=US&item_name=VALLATIA%20S%2eA%2e&no_note=0&currency_code=USD&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHostedGuest");
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only designer-owned components are released here, and only on an explicit dispose;
            // the base class then disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button_CleanUp = new System.Windows.Forms.Button();
            this.listBox_DeletedItems = new System.Windows.Forms.ListBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabel_Donate = new System.Windows.Forms.LinkLabel();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_CleanUp
            // 
            this.button_CleanUp.Location = new System.Drawing.Point(292, 256);
            this.button_CleanUp.Name = "button_CleanUp";
            this.button_CleanUp.Size = new System.Drawing.Size(75, 43);
            this.button_CleanUp.TabIndex = 0;
            this.button_CleanUp.Text = "CleanUp";
            this.button_CleanUp.UseVisualStyleBackColor = true;
            this.button_CleanUp.Click += new System.EventHandler(this.button_CleanUp_Click);
            // 
            // listBox_DeletedItems
            // 
            this.listBox_DeletedItems.FormattingEnabled = true;
            this.listBox_DeletedItems.Location = new System.Drawing.Point(6, 19);
            this.listBox_DeletedItems.Name = "listBox_DeletedItems";
            this.listBox_DeletedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox_DeletedItems.Size = new System.Drawing.Size(641, 212);
            this.listBox_DeletedItems.TabIndex = 4;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_Status,
            this.toolStripProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 302);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(677, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_Status
            // 
            this.toolStripStatusLabel_Status.AutoSize = false;
            this.toolStripStatusLabel_Status.Name = "toolStripStatusLabel_Status";
            this.toolStripStatusLabel_Status.Size = new System.Drawing.Size(550, 17);
            this.toolStripStatusLabel_Status.Text = "Ready.";
            this.toolStripStatusLabel_Status.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBox_DeletedItems);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(653, 238);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Log";
            // 
            // linkLabel_Donate
            // 
            this.linkLabel_Donate.AutoSize = true;
            this.linkLabel_Donate.Location = new System.Drawing.Point(519, 271);
            this.linkLabel_Donate.Name = "linkLabel_Donate";
            this.linkLabel_Donate.Size = new System.Drawing.Size(143, 13);
            this.linkLabel_Donate.TabIndex = 7;
            this.linkLabel_Donate.TabStop = true;
            this.linkLabel_Donate.Text = "Please Donate, Thank you :)";
            this.linkLabel_Donate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Donate_LinkClicked);
            // 
            // frmCleanUpItunes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 324);
            this.Controls.Add(this.linkLabel_Donate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button_CleanUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCleanUpItunes";
            this.ShowInTaskbar = false;
            this.Text = "iTunes - Deleted Files Clean Up (by VALLATIA)";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
