using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ArkModCopy {
    partial class FormArkModCopy {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            tableLayoutPanelMain = new TableLayoutPanel();
            label1 = new Label();
            textBoxServerFolder = new TextBox();
            buttonBrowseServerFolder = new Button();
            buttonCopy = new Button();
            label2 = new Label();
            textBoxModId = new TextBox();
            label3 = new Label();
            textBoxSteamCmdFolder = new TextBox();
            buttonBrowseSteamCmdFolder = new Button();
            folderBrowserDialog = new FolderBrowserDialog();
            tableLayoutPanelMain.SuspendLayout();
            SuspendLayout();
            // tableLayoutPanelMain
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMain.Controls.Add(label1, 0, 1);
            tableLayoutPanelMain.Controls.Add(textBoxServerFolder, 1, 1);
            tableLayoutPanelMain.Controls.Add(buttonBrowseServerFolder, 2, 1);
            tableLayoutPanelMain.Controls.Add(buttonCopy, 1, 3);
            tableLayoutPanelMain.Controls.Add(label2, 0, 2);
            tableLayoutPanelMain.Controls.Add(textBoxModId, 1, 2);
            tableLayoutPanelMain.Controls.Add(label3, 0, 0);
            tableLayoutPanelMain.Controls.Add(textBoxSteamCmdFolder, 1, 0);
            tableLayoutPanelMain.Controls.Add(buttonBrowseSteamCmdFolder, 2, 0);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 5;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new System.Drawing.Size(820, 143);
            tableLayoutPanelMain.TabIndex = 0;
            // label1
            label1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 37);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(96, 13);
            label1.TabIndex = 3;
            label1.Text = "Server Folder:";
            // textBoxServerFolder
            textBoxServerFolder.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxServerFolder.Location = new System.Drawing.Point(105, 33);
            textBoxServerFolder.Name = "textBoxServerFolder";
            textBoxServerFolder.ReadOnly = true;
            textBoxServerFolder.Size = new System.Drawing.Size(681, 20);
            textBoxServerFolder.TabIndex = 4;
            textBoxServerFolder.Text = "E:\\ArkDataFolder\\ArkServer3";
            // buttonBrowseServerFolder
            buttonBrowseServerFolder.Anchor = AnchorStyles.Right;
            buttonBrowseServerFolder.Location = new System.Drawing.Point(792, 32);
            buttonBrowseServerFolder.Name = "buttonBrowseServerFolder";
            buttonBrowseServerFolder.Size = new System.Drawing.Size(25, 23);
            buttonBrowseServerFolder.TabIndex = 5;
            buttonBrowseServerFolder.Text = "...";
            buttonBrowseServerFolder.UseVisualStyleBackColor = true;
            buttonBrowseServerFolder.Click += new EventHandler(buttonBrowseServerFolder_Click);
            // buttonCopy
            buttonCopy.Anchor = AnchorStyles.Left;
            buttonCopy.Location = new System.Drawing.Point(105, 87);
            buttonCopy.Name = "buttonCopy";
            buttonCopy.Size = new System.Drawing.Size(75, 23);
            buttonCopy.TabIndex = 8;
            buttonCopy.Text = "Copy";
            buttonCopy.UseVisualStyleBackColor = true;
            buttonCopy.Click += new EventHandler(buttonCopy_Click);
            // label2
            label2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 64);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(96, 13);
            label2.TabIndex = 6;
            label2.Text = "Mod Id:";
            // textBoxModId
            textBoxModId.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxModId.Location = new System.Drawing.Point(105, 61);
            textBoxModId.Name = "textBoxModId";
            textBoxModId.Size = new System.Drawing.Size(681, 20);
            textBoxModId.TabIndex = 7;
            textBoxModId.Text = "489596581";
            // label3
            label3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 8);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(96, 13);
            label3.TabIndex = 0;
            label3.Text = "SteamCMD Folder:";
            // textBoxSteamCmdFolder
            textBoxSteamCmdFolder.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxSteamCmdFolder.Location = new System.Drawing.Point(105, 4);
            textBoxSteamCmdFolder.Name = "textBoxSteamCmdFolder";
            textBoxSteamCmdFolder.ReadOnly = true;
            textBoxSteamCmdFolder.Size = new System.Drawing.Size(681, 20);
            textBoxSteamCmdFolder.TabIndex = 1;
            textBoxSteamCmdFolder.Text = "E:\\ArkDataFolder\\SteamCMD";
            // buttonBrowseSteamCmdFolder
            buttonBrowseSteamCmdFolder.Anchor = AnchorStyles.Right;
            buttonBrowseSteamCmdFolder.Location = new System.Drawing.Point(792, 3);
            buttonBrowseSteamCmdFolder.Name = "buttonBrowseSteamCmdFolder";
            buttonBrowseSteamCmdFolder.Size = new System.Drawing.Size(25, 23);
            buttonBrowseSteamCmdFolder.TabIndex = 2;
            buttonBrowseSteamCmdFolder.Text = "...";
            buttonBrowseSteamCmdFolder.UseVisualStyleBackColor = true;
            buttonBrowseSteamCmdFolder.Click += new EventHandler(buttonBrowseSteamCmdFolder_Click);
            // folderBrowserDialog
            folderBrowserDialog.Description = "Select server folder";
            // FormArkModCopy
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(820, 143);
            Controls.Add(tableLayoutPanelMain);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FormArkModCopy";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Ark Mod Copy";
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMain.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tableLayoutPanelMain;
        private Label label1;
        private TextBox textBoxServerFolder;
        private Button buttonBrowseServerFolder;
        private Button buttonCopy;
        private FolderBrowserDialog folderBrowserDialog;
        private Label label2;
        private TextBox textBoxModId;
        private Label label3;
        private TextBox textBoxSteamCmdFolder;
        private Button buttonBrowseSteamCmdFolder;
    }
}
