using System.Runtime.InteropServices;

namespace ObroVik.IE
{
	[ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLDocument2
	{
	}

	[ComImport, Guid("3050F1DA-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLAnchorElement
	{
	}

	[ComImport, Guid("3050F265-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLAreaElement
	{
	}

	[ComImport, Guid("3050F2BB-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLButtonElement
	{
	}

	[ComImport, Guid("3050F313-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLFrameElement
	{
	}

	[ComImport, Guid("3050F319-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLFrameSetElement
	{
	}

	[ComImport, Guid("3050F1F7-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLFormElement
	{
	}

	[ComImport, Guid("3050F240-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLImgElement
	{
	}

	[ComImport, Guid("3050F2B2-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLInputButtonElement
	{
	}

	[ComImport, Guid("3050F2AD-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLInputFileElement
	{
	}

	[ComImport, Guid("3050F2C2-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLInputImage
	{
	}

	[ComImport, Guid("3050F2A6-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLInputTextElement
	{
	}

	[ComImport, Guid("3050F32A-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLLabelElement
	{
	}

	[ComImport, Guid("3050F205-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLLinkElement
	{
	}

	[ComImport, Guid("3050F20E-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLListElement
	{
	}

	[ComImport, Guid("3050F266-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLMapElement
	{
	}

	[ComImport, Guid("3050F2B5-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLMarqueeElement
	{
	}

	[ComImport, Guid("3050F24F-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLObjectElement
	{
	}

	[ComImport, Guid("3050F2BC-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLOptionButtonElement
	{
	}

	[ComImport, Guid("3050F211-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLOptionElement
	{
	}

	[ComImport, Guid("3050F1F5-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLParaElement
	{
	}

	[ComImport, Guid("3050F83D-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLParamElement
	{
	}

	[ComImport, Guid("3050F20A-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLPhraseElement
	{
	}

	[ComImport, Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLScriptElement
	{
	}

	[ComImport, Guid("3050F244-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLSelectElement
	{
	}

	[ComImport, Guid("3050F375-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLStyleElement
	{
	}

	[ComImport, Guid("3050F21E-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLTable
	{
	}

	[ComImport, Guid("3050F2EB-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLTableCaption
	{
	}

	[ComImport, Guid("3050F23D-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLTableCell
	{
	}

	[ComImport, Guid("3050F23A-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLTableCol
	{
	}

	[ComImport, Guid("3050F2AA-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLTextAreaElement
	{
	}

	[ComImport, Guid("3050F322-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLTitleElement
	{
	}

	[ComImport, Guid("3050F23C-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLTableRow
	{
	}

	[ComImport, Guid("3050F23B-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLTableSection
	{
	}

	[ComImport, Guid("3050F1D8-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLBodyElement
	{
	}

	[ComImport, Guid("3050F3E7-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLFieldSetElement
	{
	}

	[ComImport, Guid("3050F1D9-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLFontElement
	{
	}

	[ComImport, Guid("3050F25F-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLEmbedElement
	{
	}

	[ComImport, Guid("3050F208-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLBlockElement
	{
	}

	[ComImport, Guid("3050F1F0-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IHTMLBRElement
	{
	}
}
