/*
 * Installs downloaded workshop mods into a server's Mods folder. For each mod id, InstallMod
 * mirrors the mod's workshop folder under the server, using Decompress to expand chunked .z files
 * and copying other files as they are. WriteModFile then builds <id>.mod beside that folder from
 * mod.info and modmeta.info, with CopyString moving length-prefixed strings. Mods are handled in
 * array order, so a failure on one leaves the earlier ones installed.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ArkModCopy {
    public class ModUtils {
        public void InstallMod(string steamCmdPath, string serverPath, string[] modIds) {
            var modsFolder = Path.Combine(serverPath, "ShooterGame", "Content", "Mods");
            foreach (var modId in modIds) {
                var sourceFolder = Path.Combine(steamCmdPath, "steamapps", "workshop", "content", "346110", modId, "WindowsNoEditor");
                var targetFolder = Path.Combine(modsFolder, modId);
                // This searches every subfolder; if a mod's folder is missing, GetFiles throws
                // DirectoryNotFoundException before anything is written for that mod.
                foreach (var sourceFile in Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories)) {
                    // Size side files are skipped, so only the expanded file reaches the server.
                    if (sourceFile.EndsWith(".z.uncompressed_size")) continue;

                    // Cutting off the source folder and its separator gives the relative path,
                    // e.g. ...\WindowsNoEditor\Content\Big.uasset.z becomes Content\Big.uasset.z
                    // under the target folder.
                    var targetFile = Path.Combine(targetFolder, sourceFile.Substring(sourceFolder.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(targetFile));
                    if (sourceFile.EndsWith(".z")) {
                        // Dropping the last two characters removes ".z", so Big.uasset.z is
                        // written as Big.uasset.
                        Decompress(sourceFile, targetFile.Substring(0, targetFile.Length - 2));
                    } else {
                        // Overwrite is on, so running it again replaces earlier copies.
                        File.Copy(sourceFile, targetFile, true);
                    }
                }

                WriteModFile(sourceFolder, Path.Combine(modsFolder, modId + ".mod"), modId);
            }
        }

        private static void Decompress(string compressedFile, string targetFile) {
            using (var reader = new BinaryReader(File.OpenRead(compressedFile)))
            using (var target = File.Create(targetFile)) {
                reader.ReadInt64();
                // The header is four longs, and only the chunk size and the uncompressed size are
                // used.
                var chunkSize = reader.ReadInt64();
                reader.ReadInt64();
                var uncompressedSize = reader.ReadInt64();
                // The entry count rounds up, e.g. 100000 bytes in 32768-byte chunks gives 4
                // entries, the last one covering 1696 bytes.
                var compressedChunkSizes = new long[(uncompressedSize + chunkSize - 1) / chunkSize];
                for (var index = 0; index < compressedChunkSizes.Length; index++) {
                    compressedChunkSizes[index] = reader.ReadInt64();
                    // Each entry's second long, the chunk's uncompressed size, is skipped.
                    reader.ReadInt64();
                }

                foreach (var compressedChunkSize in compressedChunkSizes) {
                    // Chunks follow the table back to back, so reading them in table order
                    // consumes each one exactly.
                    var chunk = reader.ReadBytes((int)compressedChunkSize);
                    // Each chunk is a zlib stream: skip its 2-byte header, the Adler-32 after the deflate data is not read.
                    using (var deflate = new DeflateStream(new MemoryStream(chunk, 2, chunk.Length - 2), CompressionMode.Decompress)) {
                        deflate.CopyTo(target);
                    }
                }
            }
        }

        private static void WriteModFile(string sourceFolder, string modFile, string modId) {
            using (var modInfo = new BinaryReader(File.OpenRead(Path.Combine(sourceFolder, "mod.info"))))
            using (var writer = new BinaryWriter(File.Create(modFile))) {
                // The id is written as an 8-byte number, and a non-numeric id makes ulong.Parse
                // throw.
                writer.Write(ulong.Parse(modId));
                CopyString(modInfo, writer);
                // The length counts the trailing NUL, e.g. 38 bytes for id 111.
                var modPath = Encoding.ASCII.GetBytes("../../../ShooterGame/Content/Mods/" + modId + "\0");
                writer.Write(modPath.Length);
                writer.Write(modPath);
                // The map count and the map names are copied in the same order as they appear in
                // mod.info.
                var mapCount = modInfo.ReadInt32();
                writer.Write(mapCount);
                for (var index = 0; index < mapCount; index++) {
                    CopyString(modInfo, writer);
                }

                writer.Write(new byte[] { 0x33, 0xFF, 0x22, 0xFF, 2, 0, 0, 0, 1 });
                // modmeta.info is appended raw, with no length prefix.
                writer.Write(File.ReadAllBytes(Path.Combine(sourceFolder, "modmeta.info")));
            }
        }

        private static void CopyString(BinaryReader reader, BinaryWriter writer) {
            // The length prefix is copied unchanged, so the output keeps the same framing.
            var length = reader.ReadInt32();
            writer.Write(length);
            writer.Write(reader.ReadBytes(length));
        }
    }
}
