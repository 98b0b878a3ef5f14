using System.Windows.Forms;

namespace TalneBex.Tests
{
	/// <summary>
	/// Answers a form's save-file dialog as a user would: picks the file type, types the file
	/// name and presses Save (Mono's dialog, through its own controls).
	/// </summary>
	public static class CSaveDialogDriver
	{
		public static CModalDriver Answer(FileDialog a_oDialog, int a_iFilterIndex, string a_sPath)
		{
			// Mono's dialog window is the dialog's own "form".
			Form oDialogForm = CPrivate.Get<Form>(a_oDialog, "form");
			// The dialog opens in the file's folder: Mono's would open in the last folder that it
			// used, or else in a Desktop folder that may not exist, and then refuses to save.
			a_oDialog.InitialDirectory = System.IO.Path.GetDirectoryName(a_sPath);
			return new CModalDriver(f => f == oDialogForm, f =>
			{
				CPrivate.Get<ComboBox>(a_oDialog, "fileTypeComboBox").SelectedIndex = a_iFilterIndex - 1;
				CPrivate.Get<ComboBox>(a_oDialog, "fileNameComboBox").Text = a_sPath;
				CPrivate.Call(CPrivate.Get<Button>(a_oDialog, "openSaveButton"), "OnClick", System.EventArgs.Empty);
			});
		}

		/// <summary>Presses Cancel in the form's save-file dialog.</summary>
		public static CModalDriver Cancel(FileDialog a_oDialog)
		{
			Form oDialogForm = CPrivate.Get<Form>(a_oDialog, "form");
			return new CModalDriver(f => f == oDialogForm, f =>
				CPrivate.Call(CPrivate.Get<Button>(a_oDialog, "cancelButton"), "OnClick", System.EventArgs.Empty));
		}
	}
}
