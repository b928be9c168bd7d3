/*
 * xUnit tests that drive FormArkModCopy through its named controls. Each test instance creates a
 * random temp folder and a shown form, and Dispose removes both. Tests fill the text boxes and
 * click buttons, and answer the folder dialog from a timer tick. They build fake workshop folders
 * holding mod.info, modmeta.info and chunked compressed files, then compare the installed output
 * byte for byte with bytes assembled by the same helpers.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ArkModCopy {
    public class FormArkModCopyTests : IDisposable {
        /// <summary>
        /// Each instance gets its own random folder, and Dispose deletes it recursively.
        /// </summary>
        private readonly string testFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly FormArkModCopy form = new FormArkModCopy();

        public FormArkModCopyTests() {
            // The form is shown so its controls are visible, which PerformClick needs before it
            // raises Click.
            form.Show();
        }

        public void Dispose() {
            form.Dispose();
            Directory.Delete(testFolder, true);
        }

        [Fact]
        public void StartShowsTheThreeFieldsAndTheCopyButton() {
            Assert.Equal("Ark Mod Copy", form.Text);
            // Label names are paired in order with the expected texts, e.g. label3 must read
            // "SteamCMD Folder:".
            Assert.Equal(new[] { "SteamCMD Folder:", "Server Folder:", "Mod Id:" }, new[] { "label3", "label1", "label2" }.Select(name => Find<Label>(name).Text));
            Assert.True(Find<TextBox>("textBoxModId").Visible);
            Assert.Equal("Copy", Find<Button>("buttonCopy").Text);
        }

        [Fact]
        public void EachBrowseButtonPutsTheChosenFolderIntoItsOwnField() {
            var homeFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // After the Personal folder is chosen, the SteamCMD field holds the home path and the
            // server field keeps its starting value, so one browse button does not touch the other
            // field.
            Assert.Equal("Select SteamCMD folder", ChooseFolder("buttonBrowseSteamCmdFolder"));
            Assert.Equal(homeFolder, Find<TextBox>("textBoxSteamCmdFolder").Text);
            Assert.Equal(@"E:\ArkDataFolder\ArkServer3", Find<TextBox>("textBoxServerFolder").Text);

            Assert.Equal("Select server folder", ChooseFolder("buttonBrowseServerFolder"));
            Assert.Equal(homeFolder, Find<TextBox>("textBoxServerFolder").Text);
        }

        [Fact]
        public void CopyInstallsEachModIdIntoTheServer() {
            var steamCmdFolder = Path.Combine(testFolder, "SteamCMD");
            var serverFolder = Path.Combine(testFolder, "Server");
            var firstMod = WriteMod(steamCmdFolder, "111", "First", "MapOne");
            WriteMod(steamCmdFolder, "222", "Second");
            // These are 100000 repeatable bytes (index squared mod 251); at 32768 bytes per chunk
            // they make four chunks, the last one partial.
            var uasset = Enumerable.Range(0, 100000).Select(index => (byte)(index * index % 251)).ToArray();
            Directory.CreateDirectory(Path.Combine(firstMod, "Content"));
            WriteCompressed(Path.Combine(firstMod, "Content", "Big.uasset.z"), uasset, 32768);
            File.WriteAllText(Path.Combine(firstMod, "Content", "Big.uasset.z.uncompressed_size"), "100000");

            Copy(steamCmdFolder, serverFolder, "111, 222");

            var modsFolder = Path.Combine(serverFolder, "ShooterGame", "Content", "Mods");
            Assert.Equal(uasset, File.ReadAllBytes(Path.Combine(modsFolder, "111", "Content", "Big.uasset")));
            // Only the expanded file may remain: neither the .z file nor its size file is copied.
            Assert.Equal(new[] { "Big.uasset" }, Directory.GetFiles(Path.Combine(modsFolder, "111", "Content")).Select(Path.GetFileName));
            Assert.Equal(File.ReadAllBytes(Path.Combine(firstMod, "mod.info")), File.ReadAllBytes(Path.Combine(modsFolder, "111", "mod.info")));
            Assert.Equal(ModFileBytes("111", "First", "MapOne"), File.ReadAllBytes(Path.Combine(modsFolder, "111.mod")));
            Assert.Equal(ModFileBytes("222", "Second"), File.ReadAllBytes(Path.Combine(modsFolder, "222.mod")));
        }

        [Fact]
        public void CopyWithoutModIdsWritesNothingAndAMissingModThrows() {
            var serverFolder = Path.Combine(testFolder, "Server");

            // Input made only of separators and spaces must create no server folder at all.
            Copy(testFolder, serverFolder, " , ");
            Assert.False(Directory.Exists(serverFolder));

            // With no workshop folder for 333, the exception is expected to come out of the button
            // click.
            Assert.Throws<DirectoryNotFoundException>(() => Copy(testFolder, serverFolder, "333"));
        }

        private T Find<T>(string name) where T : Control {
            // The search covers nested controls, and Single fails the test unless exactly one
            // control has that name.
            return (T)form.Controls.Find(name, true).Single();
        }

        private string ChooseFolder(string buttonName) {
            var description = "";
            // Clicking the button opens a modal dialog that blocks, and the dialog's message loop
            // still runs this UI-thread timer, so the tick can drive the dialog.
            using (var timer = new Timer { Interval = 100 }) {
                timer.Tick += (sender, e) => {
                    // The timer is stopped first so the handler runs only once.
                    timer.Stop();
                    // The last form in OpenForms is treated as the dialog, which must hold one
                    // Label, one TreeView and an OK button.
                    var dialogControls = Application.OpenForms.Cast<Form>().Last().Controls.Cast<Control>().ToArray();
                    description = dialogControls.OfType<Label>().Single().Text;
                    var folderTree = dialogControls.OfType<TreeView>().Single();
                    // The "Personal" node is chosen from the children of the tree's first root
                    // node.
                    folderTree.SelectedNode = folderTree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Personal");
                    dialogControls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                };
                timer.Start();
                Find<Button>(buttonName).PerformClick();
            }
            // This returns the label text captured inside the tick, which has already run by the
            // time PerformClick returns.
            return description;
        }

        private void Copy(string steamCmdFolder, string serverFolder, string modIds) {
            Find<TextBox>("textBoxSteamCmdFolder").Text = steamCmdFolder;
            Find<TextBox>("textBoxServerFolder").Text = serverFolder;
            Find<TextBox>("textBoxModId").Text = modIds;
            Find<Button>("buttonCopy").PerformClick();
        }

        private static string WriteMod(string steamCmdFolder, string modId, string name, params string[] maps) {
            // This is the same workshop path that InstallMod reads from.
            var modFolder = Directory.CreateDirectory(Path.Combine(steamCmdFolder, "steamapps", "workshop", "content", "346110", modId, "WindowsNoEditor")).FullName;
            // mod.info holds a length-prefixed name, then a map count and the map names, which is
            // the layout WriteModFile copies.
            using (var writer = new BinaryWriter(File.Create(Path.Combine(modFolder, "mod.info")))) {
                WriteString(writer, name);
                writer.Write(maps.Length);
                foreach (var map in maps) {
                    WriteString(writer, map);
                }
            }
            // The content differs for each id, so each .mod file's tail can be told apart.
            File.WriteAllBytes(Path.Combine(modFolder, "modmeta.info"), Encoding.ASCII.GetBytes("meta of " + modId));
            return modFolder;
        }

        /// <summary>
        /// Expected .mod bytes are built in the same order as WriteModFile writes them.
        /// WriteString's NUL and length plus one match the NUL-terminated path that ModUtils
        /// writes.
        /// </summary>
        private static byte[] ModFileBytes(string modId, string name, params string[] maps) {
            var modFile = new MemoryStream();
            using (var writer = new BinaryWriter(modFile)) {
                writer.Write(ulong.Parse(modId));
                WriteString(writer, name);
                WriteString(writer, "../../../ShooterGame/Content/Mods/" + modId);
                writer.Write(maps.Length);
                foreach (var map in maps) {
                    WriteString(writer, map);
                }
                writer.Write(new byte[] { 0x33, 0xFF, 0x22, 0xFF, 2, 0, 0, 0, 1 });
                writer.Write(Encoding.ASCII.GetBytes("meta of " + modId));
            }
            return modFile.ToArray();
        }

        private static void WriteString(BinaryWriter writer, string text) {
            // The prefix counts the NUL, e.g. "First" gives 6 followed by 6 bytes.
            writer.Write(text.Length + 1);
            writer.Write(Encoding.ASCII.GetBytes(text + "\0"));
        }

        private static void WriteCompressed(string compressedFile, byte[] data, int chunkSize) {
            // The data is cut into ceil(length / chunkSize) slices, e.g. 100000 / 32768 gives
            // four.
            var chunks = Enumerable.Range(0, (data.Length + chunkSize - 1) / chunkSize).Select(index => data.Skip(index * chunkSize).Take(chunkSize).ToArray()).ToArray();
            var zlibChunks = chunks.Select(chunk => {
                var zlib = new MemoryStream();
                // These are the two header bytes that Decompress skips.
                zlib.Write(new byte[] { 0x78, 0x9C }, 0, 2);
                // leaveOpen keeps the MemoryStream usable after disposing the DeflateStream
                // flushes the final block, so the checksum can still be written.
                using (var deflate = new DeflateStream(zlib, CompressionMode.Compress, true)) {
                    deflate.Write(chunk, 0, chunk.Length);
                }
                // An Adler-32 checksum of the raw chunk, reversed so it is stored big-endian on a
                // little-endian machine.
                uint sum = 1, sumOfSums = 0;
                foreach (var value in chunk) {
                    sum = (sum + value) % 65521;
                    sumOfSums = (sumOfSums + sum) % 65521;
                }
                zlib.Write(BitConverter.GetBytes(sumOfSums << 16 | sum).Reverse().ToArray(), 0, 4);
                return zlib.ToArray();
            }).ToArray();
            using (var writer = new BinaryWriter(File.Create(compressedFile))) {
                // The header is laid out in the order Decompress reads it: a first long it skips,
                // the chunk size, the total compressed size (also skipped) and the uncompressed
                // size, then a compressed and uncompressed length pair for each chunk.
                writer.Write(0x9E2A83C1L);
                writer.Write((long)chunkSize);
                writer.Write(zlibChunks.Sum(zlibChunk => (long)zlibChunk.Length));
                writer.Write((long)data.Length);
                for (var index = 0; index < chunks.Length; index++) {
                    writer.Write((long)zlibChunks[index].Length);
                    writer.Write((long)chunks[index].Length);
                }
                // Chunk data follows the table in the same order as its entries.
                foreach (var zlibChunk in zlibChunks) {
                    writer.Write(zlibChunk);
                }
            }
        }
    }
}
