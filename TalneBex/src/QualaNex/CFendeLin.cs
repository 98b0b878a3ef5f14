/*
 * Declares the callback type that receives a collected CKeywords object.
 */
using System.Windows.Forms;

using libSystem;

namespace QualaNex
{
	public delegate void callbackCollectKeywords(CKeywords m_oKeywords);
}
