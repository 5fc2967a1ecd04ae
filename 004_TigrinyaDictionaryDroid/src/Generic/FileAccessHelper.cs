using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.IO;
using TigrinyaDictionary.Droid.Generic;

namespace TigrinyaDictionary.Droid.Generic {
    public class FileAccessHelper {
        public string GetLocalFilePath(string fileName) {
            string path = System.Environment.GetFolderPath(
                          System.Environment.SpecialFolder.LocalApplicationData);
            string dbpath = System.IO.Path.Combine(path, fileName);
            CopyDatabaseIfNotExist(dbpath, fileName);
            return dbpath;
        }

        /// <summary>
        /// Copies the bundled asset only when the target file is absent, so an existing local
        /// database is never replaced by the packaged one.
        /// </summary>
        static void CopyDatabaseIfNotExist(string dbPath, string databaseName) {
            try {
                if (!File.Exists(dbPath)) {
                    using (BinaryReader reader = new BinaryReader(Application.Context.Assets.Open(databaseName))) {
                        using (BinaryWriter writer = new BinaryWriter(new FileStream(dbPath, FileMode.Create))) {
                            // Streams in 2048-byte chunks; Read returning 0 marks the end of the
                            // asset.
                            byte[] buffer = new byte[2048];
                            int length = 0;
                            while ((length = reader.Read(buffer, 0, buffer.Length)) > 0) {
                                writer.Write(buffer, 0, length);
                            }
                        }
                    }
                }
            } catch (System.Exception) { }
        }
    }
}
