/*
 * Maps image names of the form "<id>.<ext>" onto CFileStorage items. Each method splits the name
 * at dots and parses the part before the first dot as the integer item id. It uses the second
 * part, with a leading dot, as the file extension. Read, write and delete then configure a fresh
 * CFileStorage with the caller's root and folder. For "42.jpg" the id is 42 and the extension is
 * ".jpg".
 */
using System;
using System.IO;
using System.Drawing.Imaging;


namespace libSystem
{
	/// <summary>
	/// Manages released image storage
	/// </summary>
	public class CImageStorage
	{
		/// <summary>
		/// Subdirectory to store images
		/// </summary>
		private const string IMAGE_FOLDER = "images";
        private const string IMAGE_FILES_FOLDER = "siteviewer.images";
        private const string IMAGE_FILE_EXTENSION = "";

        public static byte[] Read(string root_path, string img_name, string a_sFilesFolder)
        {
            // Only the first two dot-separated parts count, so "42.tar.gz" uses ".tar". A name
            // without a dot fails with IndexOutOfRangeException, and a non-numeric id fails with
            // FormatException from int.Parse.
            string[] saParts = img_name.Split('.');
            string img_id = saParts[0];
            string ext = string.Format(".{0}", saParts[1]);

            CFileStorage cs = new CFileStorage();
            cs.RootDirectory = root_path;
            cs.FilesFolder = a_sFilesFolder;
            cs.FilesExtention = ext;
            int id = int.Parse(img_id);

            return cs.ReadBinary(id);
        }

        public static bool Write(string root_path, string img_name, byte[] data, string a_sFilesFolder)
        {
            string[] saParts = img_name.Split('.');
            string img_id = saParts[0];
            string ext = saParts[1];

            CFileStorage cs = new CFileStorage();
            cs.RootDirectory = root_path;
            cs.FilesFolder = a_sFilesFolder;
            cs.FilesExtention = "." + ext;
            int id = int.Parse(img_id);

            return cs.WriteBinary(id, data);
        }

        public static string GetImageFilename(string root_path, string img_name, string a_sFilesFolder)
        {
            string[] saParts = img_name.Split('.');

            string result = CFileStorage.GetItemFilename(root_path, a_sFilesFolder, "." + saParts[1], int.Parse(saParts[0]));
            // Falls back to the root-level location when the nested file is absent; the fallback
            // path is returned without checking that it exists.
            if (!File.Exists(result)) result = CFileStorage.GetItemFilenameInRoot(root_path, a_sFilesFolder, "." + saParts[1], int.Parse(saParts[0]));
            return result;
        }

        public static string GetImagePermalink(string img_name)
        {            
            string[] saParts = img_name.Split('.');
            string img_id = saParts[0];
            string ext = "." + saParts[1];

            int id = int.Parse(img_id);
            // Uses the fixed IMAGE_FOLDER rather than a caller-supplied folder, and the extension
            // is added after the link.
            string link = CFileStorage.GetItemPermalink(IMAGE_FOLDER, id);

            return link + ext;
        }

        public static bool Delete(string root_path, string img_name, string a_sFilesFolder)
        {
            string[] saParts = img_name.Split('.');
            string img_id = saParts[0];
            string ext = "." + saParts[1];

            CFileStorage cs = new CFileStorage();
            cs.RootDirectory = root_path;
            cs.FilesFolder = a_sFilesFolder;
            cs.FilesExtention = ext;
            int id = int.Parse(img_id);

            return cs.Delete(id);
        }
	}
}
