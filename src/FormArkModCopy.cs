/*
 * Lets the user pick the SteamCMD and server folders through one shared folder dialog, then turns
 * the comma-separated mod id box into an array and passes both paths and the ids to
 * ModUtils.InstallMod. Each browse handler sets the dialog's description and starting path itself,
 * because the dialog is shared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ArkModCopy {
    public partial class FormArkModCopy : Form {
        public FormArkModCopy() {
            InitializeComponent();
        }

        private void buttonBrowseServerFolder_Click(object sender, EventArgs e) {
            folderBrowserDialog.Description = "Select server folder";
            folderBrowserDialog.SelectedPath = textBoxServerFolder.Text;
            // Any result other than OK, such as Cancel, keeps the previous path in the box.
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK) return;

            textBoxServerFolder.Text = folderBrowserDialog.SelectedPath;
        }

        private void buttonBrowseSteamCmdFolder_Click(object sender, EventArgs e) {
            folderBrowserDialog.Description = "Select SteamCMD folder";
            folderBrowserDialog.SelectedPath = textBoxSteamCmdFolder.Text;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK) return;

            textBoxSteamCmdFolder.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// The paths are taken as shown, without checks here, and an id box that is blank or only
        /// commas passes an empty array.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e) {
            var steamCmdPath = textBoxSteamCmdFolder.Text;
            var serverPath = textBoxServerFolder.Text;

            var tmpModIds = new List<string>();
            // Entries are trimmed: "1, 2,,3" yields "1", "2" and "3"; empty and
            // whitespace-only pieces are dropped.
            foreach (var modIdString in textBoxModId.Text.Split(',')) {
                if (string.IsNullOrWhiteSpace(modIdString)) continue;

                tmpModIds.Add(modIdString.Trim());
            }

            var modUtils = new ModUtils();
            modUtils.InstallMod(steamCmdPath, serverPath, tmpModIds.ToArray());
        }
    }
}
