using System;

namespace ObroVik.IE
{
	public enum ADXIECommandStateChangeConstants
	{
		CSC_UPDATECOMMANDS = -1,
		CSC_NAVIGATEFORWARD = 1,
		CSC_NAVIGATEBACK = 2
	}

	public enum ADXIESecureLockIconConstants
	{
		secureLockIconUnsecure = 0,
		secureLockIconMixed = 1,
		secureLockIconSecureUnknownBits = 2,
		secureLockIconSecure40Bit = 3,
		secureLockIconSecure56Bit = 4,
		secureLockIconSecureFortezza = 5,
		secureLockIconSecure128Bit = 6
	}

	[Flags]
	public enum ADXIEWindowState
	{
		OLECMDIDF_WINDOWSTATE_USERVISIBLE = 1,
		OLECMDIDF_WINDOWSTATE_ENABLED = 2
	}

	[Flags]
	public enum ADXIENWMF
	{
		NWMF_UNLOADING = 0x1,
		NWMF_USERINITED = 0x2,
		NWMF_FIRST = 0x4,
		NWMF_OVERRIDEKEY = 0x8,
		NWMF_SHOWHELP = 0x10,
		NWMF_HTMLDIALOG = 0x20,
		NWMF_FROMDIALOGCHILD = 0x40,
		NWMF_USERREQUESTED = 0x80,
		NWMF_USERALLOWED = 0x100
	}

	public enum ADXIELoadBehavior
	{
		lbLoadAtStartup = 0
	}

	public enum ADXIEDockPosition
	{
		Vertical = 0,
		Horizontal = 1
	}

	[Flags]
	public enum ADXIEMenuContexts : byte
	{
		mcSelection = 0x10,
		mcAll = 0x3F
	}

	public enum ADXIENativeWindowsFilter
	{
		nwfAll = 0,
		nwfProcess = 1,
		nwfMainWindow = 2
	}

	public enum ADXIEToolBarPosition
	{
		tpExpBar = 0
	}

	public enum ADXIECommandMenuType
	{
		cmtNone = 0,
		cmtShowInHelpMenu = 1
	}

	[Flags]
	public enum ADXIEHTMLSupportedEvents : long
	{
		seDocument = 1L << 0,
		seWindow = 1L << 1,
		seAnchors = 1L << 2,
		seArea = 1L << 3,
		seButton = 1L << 4,
		seFrame = 1L << 5,
		seFrameSet = 1L << 6,
		seForm = 1L << 7,
		seImage = 1L << 8,
		seInputButton = 1L << 9,
		seInputFile = 1L << 10,
		seInputImage = 1L << 11,
		seInputText = 1L << 12,
		seLabel = 1L << 13,
		seLink = 1L << 14,
		seList = 1L << 15,
		seMap = 1L << 16,
		seMarquee = 1L << 17,
		seObject = 1L << 18,
		seOptionButton = 1L << 19,
		seOption = 1L << 20,
		sePara = 1L << 21,
		seParam = 1L << 22,
		sePhrase = 1L << 23,
		seScript = 1L << 24,
		seSelect = 1L << 25,
		seStyle = 1L << 26,
		seTable = 1L << 27,
		seTableCaption = 1L << 28,
		seTableCell = 1L << 29,
		seTableCol = 1L << 30,
		seTextArea = 1L << 31,
		seTitle = 1L << 32,
		seTableRow = 1L << 33,
		seTableSection = 1L << 34,
		seBody = 1L << 35,
		seFieldSet = 1L << 36,
		seFont = 1L << 37,
		seEmbed = 1L << 38,
		seBlock = 1L << 39
	}
}
