/*
 * Bridges Internet Explorer DHTML events to a subclass. The constructor builds a window sink and a
 * document sink that forward COM callbacks to the abstract On* methods. ConnectTo attaches those
 * sinks to whatever object it is given, and creates per-element sinks on demand while walking the
 * document's element collection. The sinks, and the GCHandles that root them, live in paired
 * fields and keyed lists that this object owns. Every ConnectTo begins with Disconnect, so a call
 * replaces earlier connections instead of adding to them. Dispose, or the finalizer, runs Free
 * once to cut the connections, release the handles and dispose the sinks.
 */
namespace ObroVik.IE {
	#region Using
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Diagnostics;
	#endregion

	/// <summary>
	/// Represents the class from which you inherit if you want to handle the HTML depending events. 
	/// </summary>
    [ComVisible(false)]
	public abstract class ADXIEHTMLEvents : IDisposable {

		#region Constructor
		/// <summary>
		/// Represents the class from which you inherit if you want to handle the HTML depending events. 
		/// </summary>
		/// <param name="module">A reference to an instance of the ADXIEModule class</param>
		[System.Diagnostics.DebuggerHidden]
		public ADXIEHTMLEvents(ADXIEModule module) {
			// A null module is rejected before anything is allocated, so no sink or GCHandle is
			// left behind when construction fails; each sink later reports handler exceptions
			// through this module.
			if (module == null) {
				throw new ApplicationException("The reference is not set to an instance of the ADXIEModule class.");
			}
			this.module = module;
			// The window sink receives this instance as its wrapper, so its IHTMLWindowEvents2
			// callbacks land in the abstract methods a subclass overrides.
			window = new HTMLWindowEvents_SinkHelper(this.module, this);
			// A normal GCHandle roots the sink so the garbage collector cannot reclaim it until
			// Free releases the handle, whatever else keeps this object alive.
			windowHandle = GCHandle.Alloc(window);
			// Same pairing for document events: the sink is given this instance as its wrapper,
			// and its handle is released in Free.
			document = new HTMLDocumentEvents_SinkHelper(this.module, this);
			documentHandle = GCHandle.Alloc(document);
			// Element sinks are created on demand in ConnectTo and stored under a kind key such as
			// "Button", and handles holds the GCHandle for the same key. Both lists are always
			// added to in the same step, so they keep the same count and the same sorted keys,
			// which Free relies on when it walks them by index.
			helpers = new SortedList<string, ADXIEHTMLEvents_BaseLogic>();
			handles = new SortedList<string, GCHandle>();
		}
		#endregion
		#region Destructor
		/// <summary>
		/// Releases the resources held by this instance before it is reclaimed by garbage collection.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		~ADXIEHTMLEvents() {
			// Runs the same Free path as Dispose; the disposed flag stops the work from repeating,
			// and an explicit Dispose suppresses this finalizer anyway.
			this.Dispose();
		}
		#endregion

		#region Fields
		/// <summary>
		/// Raised at the start of Free, so a second Dispose or a later finalizer run does nothing.
		/// </summary>
		bool disposed;
		/// <summary>
		/// Owner passed to every sink created here and exposed through Module.
		/// </summary>
		ADXIEModule module;
		/// <summary>
		/// Window sink, connected in ConnectTo to the parentWindow of the resolved document.
		/// </summary>
		HTMLWindowEvents_SinkHelper window;
		/// <summary>
		/// Document sink, connected in ConnectTo to the document resolved from pDisp.
		/// </summary>
		HTMLDocumentEvents_SinkHelper document;
		/// <summary>
		/// Handles that root the two sinks above; allocated in the constructor and checked with
		/// IsAllocated before Free releases them.
		/// </summary>
		GCHandle windowHandle, documentHandle;
		/// <summary>
		/// Element sinks keyed by element kind; one sink per key at most, reused across ConnectTo
		/// calls until Free clears the list.
		/// </summary>
		SortedList<string, ADXIEHTMLEvents_BaseLogic> helpers;
		/// <summary>
		/// GCHandle for each entry in helpers, stored under the same key.
		/// </summary>
		SortedList<string, GCHandle> handles;
		#endregion

		#region Properties
		/// <summary>
		/// Returns a reference to the ADXIEModule object that owns the current ADXIEHTMLEvents object.
		/// </summary>
		public ADXIEModule Module {
			[System.Diagnostics.DebuggerHidden]
			get { return this.module; }
		}
		#endregion

		#region Members
		#region Methods
		#region " IDisposable "
		/// <summary>
		/// Releases all resources used by this ADXIEHTMLEvents instance.
		/// </summary>
        [ComVisible(false)]
		public void Dispose() {
			// Free does the work and runs its body only once, so Dispose may be called more than
			// once.
			Free();
			// After an explicit Dispose the finalizer has nothing left to do, because Free has
			// already run.
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Shared cleanup for Dispose and the finalizer.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		private void Free() {
			// The flag is raised before any work, so a repeated call, including one made while
			// cleanup is still running, returns at once.
			if (!this.disposed) {
				this.disposed = true;
				// Connections are removed first, so every sink is unadvised from its event source
				// before its handle is released and it is disposed.
				this.Disconnect();
				if (this.window != null) {
					// IsAllocated guards against releasing a handle twice, because GCHandle.Free
					// throws on a handle that is not allocated.
					if(this.windowHandle.IsAllocated) {
						windowHandle.Free();
					}
					// Disposing the sink runs its own Free, which calls RemoveConnection again;
					// Disconnect has already cleared its cookie list, so that second pass finds
					// nothing to unadvise.
					this.window.Dispose();
				}
				if (this.document != null) {
					if(this.documentHandle.IsAllocated) {
						documentHandle.Free();
					}
					this.document.Dispose();
				}
				// helpers and handles share their keys, so index i names the same element kind in
				// both lists and each handle is released next to the sink it roots.
				if (this.helpers != null && this.handles != null) {
					for (int i = 0; i < this.helpers.Count; i++) {
                        this.handles.Values[i].Free();
                        this.helpers.Values[i].Dispose();
					}
					// Clearing both lists after the loop leaves no released handle or disposed
					// sink reachable through them, and makes any later Disconnect loop run zero
					// times.
					this.helpers.Clear();
                    this.handles.Clear();
				}
			}
		}
		#endregion

		#region Connection Points IHTML***Events/IHTML***Events2 (Connect/Disconnect)
		/// <summary>
		/// Creates a new connection between HTML element and an instance of the current class.
		/// </summary>
		/// <param name="pDisp">A reference to an instance of the InternetExplorer object, to a Document or an HTML element.</param>
		/// <param name="targets">Specify which events you want to receive.</param>
		public void ConnectTo(object pDisp, ADXIEHTMLSupportedEvents targets) {
			// Starts from a clean state: every existing sink connection is removed, so only the
			// targets of this call end up connected.
			this.Disconnect();
			// Flags are tested by masking, so the document branch runs only when the seDocument
			// bit is set in targets, whatever other bits accompany it.
			if ((targets & ADXIEHTMLSupportedEvents.seDocument) == ADXIEHTMLSupportedEvents.seDocument) {
				object docObj = null;
				// A document is used as it is. Any other object is asked for its Document property
				// through late-bound reflection, which throws if the object has no such property.
				// A null pDisp fails here with a NullReferenceException, because the is test is
				// false for null and GetType is then called on it.
				if (pDisp is IHTMLDocument2) {
					docObj = pDisp;
				}
				else {
					docObj = pDisp.GetType().InvokeMember("Document", BindingFlags.GetProperty, null, 
						pDisp, null);
				}
				// A null Document leaves the document sink unconnected without raising an error.
				if (docObj != null) {
					// The base ConnectTo looks up the connection point for the interface named by
					// the sink's GetGuid, advises the sink on it and records the cookie for later
					// removal.
					this.document.ConnectTo(docObj);
				}
			}
			// Window events come from the document's parentWindow, so the document is resolved
			// again in the same way as above.
			if ((targets & ADXIEHTMLSupportedEvents.seWindow) == ADXIEHTMLSupportedEvents.seWindow) {
				object docObj = null;
				if (pDisp is IHTMLDocument2) {
					docObj = pDisp;
				}
				else {
					docObj = pDisp.GetType().InvokeMember("Document", BindingFlags.GetProperty, null, 
						pDisp, null);
				}
				// parentWindow is read only when a document was found.
				if (docObj != null) {
					object parentWin = null;
					// A failure to read parentWindow is swallowed, which leaves parentWin null and
					// the window sink unconnected, while the rest of ConnectTo still runs.
					try {
						parentWin = docObj.GetType().InvokeMember("parentWindow", 
							BindingFlags.GetProperty, null, docObj, null);
					}
                    catch {}
					if (parentWin != null) {
						// The base ConnectTo swallows its own failures and signals them only
						// through its return value, which is not checked here.
						this.window.ConnectTo(parentWin);
					}
				}
			}
			// Shifting right by two drops the two lowest bits of targets, so this branch runs when
			// any bit above them is set. Example: a targets value that has only its two lowest
			// bits set shifts to zero, and the element walk is skipped.
			if (((long) targets >> 0x2) != 0) {
				object docObj = null;
				if (pDisp is IHTMLDocument2) {
					docObj = pDisp;
				}
				else {
					docObj = pDisp.GetType().InvokeMember("Document", BindingFlags.GetProperty, null, 
						pDisp, null);
				}
				// Without a document the element walk is skipped entirely.
				if (docObj != null) {
					System.Collections.IEnumerator htmlElements = null;
					object all = null;
					// The document's all collection is read and enumerated through late binding.
					// Unlike the parentWindow read, these calls have no try around them, so a
					// failure here propagates to the caller after the document and window sinks
					// are already connected.
					all = docObj.GetType().InvokeMember("all", BindingFlags.GetProperty, null, docObj, null);
					// The GetEnumerator result is cast with as, so a result that is not an
					// IEnumerator becomes null and the element walk is skipped.
					htmlElements = all.GetType().InvokeMember("GetEnumerator", 
						BindingFlags.InvokeMethod, null, all, null) as System.Collections.IEnumerator;
					if (htmlElements != null) {
						object htmlElement = null;
						// Each element is matched against a chain of interface checks. An element
						// that answers to more than one of these interfaces is handled only by the
						// first branch it matches, so reordering the chain changes which flag
						// governs that element.
						while (htmlElements.MoveNext()) {
							htmlElement = htmlElements.Current;
                            // Null entries in the collection are ignored.
                            if (htmlElement != null) {
                                if (htmlElement is IHTMLAnchorElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seAnchors) == ADXIEHTMLSupportedEvents.seAnchors) {
                                        throw new ApplicationException("Not Implemented (IHTMLAnchorElement)");
                                    }
                                }
                                else if (htmlElement is IHTMLAreaElement) {
                                    // In the branches of this kind the test is inverted: when the
                                    // element kind's flag is absent, continue moves straight on to
                                    // the next element.
                                    if ((targets & ADXIEHTMLSupportedEvents.seArea) != ADXIEHTMLSupportedEvents.seArea) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLButtonElement) {
                                    // Button elements share one HTMLButtonEvents_SinkHelper stored
                                    // under the key "Button". It is created and rooted the first
                                    // time a button is met while seButton is set, and looked up on
                                    // every later match.
                                    if ((targets & ADXIEHTMLSupportedEvents.seButton) == ADXIEHTMLSupportedEvents.seButton) {
                                        ADXIEHTMLEvents_BaseLogic logic = null;
                                        // The key lookup makes later buttons reuse the first sink
                                        // instead of allocating a new sink and a new handle each
                                        // time.
                                        if (this.helpers.ContainsKey("Button")) {
                                            logic = this.helpers["Button"];
                                        }
                                        else {
                                            // The sink receives the same module and wrapper that
                                            // the window and document sinks were given.
                                            logic= new HTMLButtonEvents_SinkHelper(module, this);
                                            this.helpers.Add("Button", logic);
                                            // Adding to helpers and handles in one step keeps the
                                            // two lists aligned by key, which Free depends on.
                                            this.handles.Add("Button", GCHandle.Alloc(logic));
                                        }
                                        // The base ConnectTo returns false when the element has no
                                        // matching connection point, when Advise yields no
                                        // positive cookie, or when any step throws.
                                        if (!logic.ConnectTo(htmlElement)) {
                                            continue;
                                        }
                                    }
                                }
                                else if (htmlElement is IHTMLFrameElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seFrame) != ADXIEHTMLSupportedEvents.seFrame) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLFrameSetElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seFrameSet) != ADXIEHTMLSupportedEvents.seFrameSet) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLFormElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seForm) != ADXIEHTMLSupportedEvents.seForm) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLImgElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seImage) != ADXIEHTMLSupportedEvents.seImage) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLInputButtonElement) {
                                    // Input buttons use the same sink class as buttons but under
                                    // their own key, so they get a separate sink instance and a
                                    // separate GCHandle.
                                    if ((targets & ADXIEHTMLSupportedEvents.seInputButton) == ADXIEHTMLSupportedEvents.seInputButton) {
                                        ADXIEHTMLEvents_BaseLogic logic = null;
                                        if (this.helpers.ContainsKey("InputButton")) {
                                            logic = this.helpers["InputButton"];
                                        }
                                        else {
                                            logic = new HTMLButtonEvents_SinkHelper(module, this);
                                            this.helpers.Add("InputButton", logic);
                                            this.handles.Add("InputButton", GCHandle.Alloc(logic));
                                        }
                                        if (!logic.ConnectTo(htmlElement)) {
                                            continue;
                                        }
                                    }
                                }
                                else if (htmlElement is IHTMLInputFileElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seInputFile) != ADXIEHTMLSupportedEvents.seInputFile) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLInputImage) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seInputImage) != ADXIEHTMLSupportedEvents.seInputImage) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLInputTextElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seInputText) != ADXIEHTMLSupportedEvents.seInputText) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLLabelElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seLabel) != ADXIEHTMLSupportedEvents.seLabel) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLLinkElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seLink) != ADXIEHTMLSupportedEvents.seLink) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLListElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seList) != ADXIEHTMLSupportedEvents.seList) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLMapElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seMap) != ADXIEHTMLSupportedEvents.seMap) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLMarqueeElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seMarquee) != ADXIEHTMLSupportedEvents.seMarquee) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLObjectElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seObject) != ADXIEHTMLSupportedEvents.seObject) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLOptionButtonElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seOptionButton) != ADXIEHTMLSupportedEvents.seOptionButton) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLOptionElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seOption) != ADXIEHTMLSupportedEvents.seOption) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLParaElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.sePara) != ADXIEHTMLSupportedEvents.sePara) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLParamElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.sePara) != ADXIEHTMLSupportedEvents.seParam) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLPhraseElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.sePhrase) != ADXIEHTMLSupportedEvents.sePhrase) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLScriptElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seScript) != ADXIEHTMLSupportedEvents.seScript) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLSelectElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seSelect) != ADXIEHTMLSupportedEvents.seSelect) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLStyleElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seStyle) != ADXIEHTMLSupportedEvents.seStyle) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLTable) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seTable) != ADXIEHTMLSupportedEvents.seTable) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLTableCaption) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seTableCaption) != ADXIEHTMLSupportedEvents.seTableCaption) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLTableCell) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seTableCell) != ADXIEHTMLSupportedEvents.seTableCell) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLTableCol) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seTableCol) != ADXIEHTMLSupportedEvents.seTableCol) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLTextAreaElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seTextArea) != ADXIEHTMLSupportedEvents.seTextArea) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLTitleElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seTitle) != ADXIEHTMLSupportedEvents.seTitle) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLTableRow) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seTableRow) != ADXIEHTMLSupportedEvents.seTableRow) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLTableSection) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seTableSection) != ADXIEHTMLSupportedEvents.seTableSection) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLBodyElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seBody) != ADXIEHTMLSupportedEvents.seBody) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLFieldSetElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seFieldSet) != ADXIEHTMLSupportedEvents.seFieldSet) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLFontElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seFont) != ADXIEHTMLSupportedEvents.seFont) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLEmbedElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seEmbed) != ADXIEHTMLSupportedEvents.seEmbed) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLBlockElement) {
                                    if ((targets & ADXIEHTMLSupportedEvents.seBlock) != ADXIEHTMLSupportedEvents.seBlock) {
                                        continue;
                                    }
                                }
                                else if (htmlElement is IHTMLBRElement) {
                                }
                            }
						}
					}
				}
			}
		}
		/// <summary>
		/// Removes the connections of the window, document and element event sinks from their event sources.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Disconnect() {
			// Each sink's RemoveConnection unadvises every recorded cookie, releases the
			// connection point and clears its list, swallowing COM errors, so calling Disconnect
			// when nothing is connected has no effect.
			if (this.window != null) {
				this.window.RemoveConnection();
			}
			if (this.document != null) {
				this.document.RemoveConnection();
			}
			// Element sinks stay in helpers after they are disconnected, so a later ConnectTo
			// reuses them; only Free removes them. This loop relies on the constructor having
			// created the list.
			for (int i = 0; i < this.helpers.Count; i++) {
				this.helpers.Values[i].RemoveConnection();
			}
		}
		#endregion
		#region Virtual Methods: IHTMLWindowEvents2/IHTMLWindowEventsHelper
		/// <summary>
		/// Occurs immediately after the window content is loaded. 
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704508.aspx</remarks>
		public abstract void OnLoad(object pEvtObj);
		/// <summary>
		/// Occurs immediately after the window content is unloaded. 
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa768288.aspx</remarks>
		public abstract void OnUnload(object pEvtObj);
		/// <summary>
		/// Occurs when the user requests help (for example, presses the F1 key in the browser).
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703573.aspx</remarks>
		public abstract void OnHelp(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <summary>
		/// Occurs when the window receives focus.
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703745.aspx</remarks>
		public abstract void OnFocus(object pEvtObj);
		/// <summary>
		/// Occurs when the window loses focus.
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703552.aspx</remarks>
		public abstract void OnBlur(object pEvtObj);
		/// <summary>
		/// Occurs after a run-time scripting error, allowing custom error handling. 
		/// </summary>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa768329.aspx</remarks>
		public abstract void OnError(string description, string url, int line);
		/// <summary>
		/// Occurs when the window or frame containing the object is resized.
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703981.aspx</remarks>
		public abstract void OnResize(object pEvtObj);
		/// <summary>
		/// Occurs when the scrollbar position is changed.
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704585.aspx</remarks>
		public abstract void OnScroll(object pEvtObj);
		/// <summary>
		/// Prevents a page from being unloaded.
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703583.aspx</remarks>
		public abstract void OnBeforeUnload(object pEvtObj);
		/// <summary>
		/// Occurs before print.
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704407.aspx</remarks>
		public abstract void OnBeforePrint(object pEvtObj);
		/// <summary>
		/// Occurs after print.
		/// </summary>
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704594.aspx</remarks>
		public abstract void OnAfterPrint(object pEvtObj);
		#endregion
		#region Virtual Methods: IHTMLDocumentEvents2/IHTMLDocumentEventsHelper
		#region Document/DocumentEvents2/DocumentEventsHelper
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa768288.aspx</remarks>
		public abstract void OnClick(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa743541.aspx</remarks>
		public abstract void OnDblClick(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa720028.aspx</remarks>
		public abstract void OnKeyDown(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741656.aspx</remarks>
		public abstract void OnKeyUp(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741654.aspx</remarks>
		public abstract void OnKeyPress(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa722226.aspx</remarks>
		public abstract void OnMouseDown(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa732725.aspx</remarks>
		public abstract void OnMouseMove(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa729201.aspx</remarks>
		public abstract void OnMouseUp(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa731237.aspx</remarks>
		public abstract void OnMouseOut(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa730999.aspx</remarks>
		public abstract void OnMouseOver(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa747055.aspx</remarks>
		public abstract void OnReadyStateChange(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741386.aspx</remarks>
		public abstract void OnBeforeUpdate(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705794.aspx</remarks>
		public abstract void OnAfterUpdate(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705581.aspx</remarks>
		public abstract void OnRowExit(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705526.aspx</remarks>
		public abstract void OnRowEnter(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741335.aspx</remarks>
		public abstract void OnDragStart(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704046.aspx</remarks>
		public abstract void OnSelectStart(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741617.aspx</remarks>
		public abstract void OnErrorUpdate(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703575.aspx</remarks>
		public abstract void OnContextMenu(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa768272.aspx</remarks>
		public abstract void OnStop(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705789.aspx</remarks>
		public abstract void OnRowsDelete(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705649.aspx</remarks>
		public abstract void OnRowsInserted(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703583.aspx</remarks>
		public abstract void OnCellChange(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741332.aspx</remarks>
		public abstract void OnPropertyChange(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa732682.aspx</remarks>
		public abstract void OnDatasetChanged(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703874.aspx</remarks>
		public abstract void OnDataAvailable(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703657.aspx</remarks>
		public abstract void OnDatasetComplete(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741392.aspx</remarks>
		public abstract void OnBeforeEditFocus(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705631.aspx</remarks>
		public abstract void OnSelectionChange(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703588.aspx</remarks>
		public abstract void OnControlSelect(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741687.aspx</remarks>
		public abstract void OnMouseWheel(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704051.aspx</remarks>
		public abstract void OnFocusIn(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704053.aspx</remarks>
		public abstract void OnFocusOut(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703047.aspx</remarks>
		public abstract void OnActivate(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703857.aspx</remarks>
		public abstract void OnDeactivate(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703030.aspx</remarks>
		public abstract void OnBeforeActivate(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703314.aspx</remarks>
		public abstract void OnBeforeDeactivate(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705634.aspx</remarks>
		public abstract void OnFilterChange(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705691.aspx</remarks>
		public abstract void OnLoseCapture(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703699.aspx</remarks>
		public abstract void OnDrag(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703320.aspx</remarks>
		public abstract void OnDragEnd(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741323.aspx</remarks>
		public abstract void OnDragEnter(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741324.aspx</remarks>
		public abstract void OnDragOver(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741324.aspx</remarks>
		public abstract void OnDragLeave(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741327.aspx</remarks>
		public abstract void OnDrop(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705766.aspx</remarks>
		public abstract void OnBeforeCut(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703065.aspx</remarks>
		public abstract void OnCut(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741376.aspx</remarks>
		public abstract void OnBeforeCopy(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741311.aspx</remarks>
		public abstract void OnCopy(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa703545.aspx</remarks>
		public abstract void OnBeforePaste(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741333.aspx</remarks>
		public abstract void OnPaste(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705809.aspx</remarks>
		public abstract void OnLayoutComplete(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704580.aspx</remarks>
		public abstract void OnPage(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741636.aspx</remarks>
		public abstract void OnMouseEnter(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741625.aspx</remarks>
		public abstract void OnMouseLeave(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741638.aspx</remarks>
		public abstract void OnMove(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741337.aspx</remarks>
		public abstract void OnMoveStart(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa704078.aspx</remarks>
		public abstract void OnMoveEnd(object pEvtObj);
		/// <param name="pEvtObj">Evet object</param>
		/// <param name="e">Event source</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa741339.aspx</remarks>
		public abstract void OnResizeStart(object pEvtObj, OBDELIXCancelEventArgs e);
		/// <param name="pEvtObj">Evet object</param>
		/// <remarks>http://msdn2.microsoft.com/en-us/library/aa705560.aspx</remarks>
		public abstract void OnResizeEnd(object pEvtObj);
		#endregion
		#endregion
		#endregion
		#endregion
	}
}
