/*
 * Stores one file per integer item id, under a folder built from a root directory, and reads or
 * writes it as bytes or as text. New files go into a subfolder that groups ids in blocks of 10000.
 * Reads and deletes look in that subfolder first, then fall back to the same file name placed
 * directly in the files folder. RootDirectory, FilesFolder and FilesExtention should be set before
 * any call, since every path is built from them.
 */
using System;
using System.IO;

namespace libSystem
{
    class CFileStorage
    {
		public byte[] ReadBinary(int item_id)
		{
			// If the file is in neither place, the method returns null rather than throwing.
			string filename = GetItemFilename(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			if(!File.Exists(filename))
				filename = GetItemFilenameInRoot(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			if(!File.Exists(filename))
				return null;

			FileStream	fs	= File.OpenRead(filename);
			byte[]		data= new byte[fs.Length];

			fs.Read(data,0,(int)fs.Length);
			fs.Close();

			return data;
		}


		public string ReadText(int item_id)
		{
			string filename = GetItemFilename(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			if(!File.Exists(filename))
				filename = GetItemFilenameInRoot(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			if(!File.Exists(filename))
				return null;

			StreamReader	sr		= new StreamReader(filename);
			string			data	= sr.ReadToEnd();

			sr.Close();

			return data;
		}


		public bool WriteBinary(int item_id, byte[] data)
		{
			// The subfolder has to exist before File.Create runs, because File.Create does not
			// create directories.
			Create_Item_Folder(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			string filename = GetItemFilename(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			FileStream		fs	= File.Create(filename);
			BinaryWriter	bw	= new BinaryWriter(fs);

			bw.Write(data,0,data.Length);

			bw.Close();
			fs.Close();

			return true;
		}


		public bool WriteText(int item_id, string text)
		{
			Create_Item_Folder(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			string filename = GetItemFilename(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			// The false argument overwrites any existing file instead of appending to it.
			StreamWriter	sw	= new StreamWriter(filename,false);

			sw.Write(text);
			sw.Close();

			return true;
		}


		public bool Delete(int item_id)
		{
			string filename = GetItemFilename(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			if(!File.Exists(filename))
				filename = GetItemFilenameInRoot(m_Root_Dir, FilesFolder, FilesExtention, item_id);

			if(!File.Exists(filename))
				return false;

			File.Delete(filename);
			return true;
		}


		private static void Create_Item_Folder(string root_path, string files_folder, string files_ext, int item_id)
		{
			// WARNING --------> DONT USE THE FILENAME BUT THE INNER FOLDER !!!!!!
			string filename = Path.GetDirectoryName(GetItemFilename(root_path, files_folder, files_ext, item_id));

			if(!Directory.Exists(filename))
				Directory.CreateDirectory(filename);
		}


		private static string Get_Item_Inner_Folder(int item_id)
		{
			// Uses integer division, then appends four zeros. For example, id 123456 gives 12 and
			// the folder "120000", while ids 0 to 9999 all go to "00000".
			int div = item_id/DIR_SIZE;

			return div.ToString() + "0000";
		}


		public static string GetItemFilenameInRoot(string root_path, string files_folder, string files_ext, int item_id)
		{
			string root = string.Empty;

			// Drops the last path segment. The backward search starts before the final character,
			// so a trailing backslash is skipped: "C:\data\site\" gives "C:\data". A root with no
			// earlier backslash, or an empty root, makes this line throw.
			root	= root_path.Substring(0, root_path.LastIndexOf("\\", root_path.Length-2));

			return  root + '\\' + files_folder + '\\' + item_id.ToString() + files_ext;
		}


		public static string GetItemFilename(string root_path, string files_folder, string files_ext, int item_id)
		{
			string root = string.Empty;

			root	= root_path.Substring(0, root_path.LastIndexOf("\\", root_path.Length-2));

			// With root "C:\data\site\", folder "items", extension ".txt" and id 123456, the
			// result is "C:\data\items\120000\123456.txt".
			return root + '\\' + files_folder + '\\' + Get_Item_Inner_Folder(item_id) + '\\' + item_id.ToString() + files_ext;
		}


		/// <summary>
		/// Builds a site-relative path such as "/items/42", using neither the root nor the
		/// extension.
		/// </summary>
		public static string GetItemPermalink(string folder, int item_id)
		{
			return '/' + folder + '/' + item_id.ToString();
		}


		public string RootDirectory
		{
			set
			{
				m_Root_Dir = value;
			}
		}


		public string FilesFolder
		{
			get
			{
				return m_Files_Folder;
			}
			set
			{
				m_Files_Folder = value;
			}
		}


		public string FilesExtention
		{
			get
			{
				return m_Files_Extention;
			}
			set
			{
				m_Files_Extention = value;
			}
		}


		private const	int		DIR_SIZE	= 10000;
		private			string	m_Root_Dir			= string.Empty;
		private			string	m_Files_Folder		= string.Empty;
		private			string	m_Files_Extention	= string.Empty;
    }
}
