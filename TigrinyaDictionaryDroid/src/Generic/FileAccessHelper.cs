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
        /// database is never replaced by the packaged one. The copy is written beside it and
        /// takes its name only once complete, so a failed copy leaves no partial database.
        /// </summary>
        static void CopyDatabaseIfNotExist(string dbPath, string databaseName) {
            try {
                if (!File.Exists(dbPath)) {
                    string copyPath = dbPath + ".copy";
                    using (BinaryReader reader = new BinaryReader(Application.Context.Assets.Open(databaseName))) {
                        using (BinaryWriter writer = new BinaryWriter(new FileStream(copyPath, FileMode.Create))) {
                            // Streams in 2048-byte chunks; Read returning 0 marks the end of the
                            // asset.
                            byte[] buffer = new byte[2048];
                            int length = 0;
                            while ((length = reader.Read(buffer, 0, buffer.Length)) > 0) {
                                writer.Write(buffer, 0, length);
                            }
                        }
                    }
                    File.Move(copyPath, dbPath);
                }
            } catch (System.Exception ex) {
                throw new System.Exception(ex.Message + " an error while copying the database.");
            }
        }
    }
}
