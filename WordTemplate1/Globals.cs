/*
 * Keeps the document object and the Office tool factory as write-once statics, and builds the
 * ribbon collection lazily from that factory on first request, so Factory must be assigned before
 * Ribbons is read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Diagnostics;

namespace WordTemplate1 {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class Globals {
        
        private Globals() {
        }
        
        /// <summary>
        /// Write-once: a set while a value is already held throws NotSupportedException, while
        /// setting null first leaves the slot open for a later set.
        /// </summary>
        internal static global::WordTemplate1.ThisDocument ThisDocument {
            get {
                return _ThisDocument;
            }
            set {
                if ((_ThisDocument == null)) {
                    _ThisDocument = value;
                }
                else {
                    throw new global::System.NotSupportedException();
                }
            }
        }
        
        /// <summary>
        /// Same write-once rule; the ribbon's constructor also takes its ribbon factory from this
        /// value.
        /// </summary>
        internal static global::Microsoft.Office.Tools.Word.Factory Factory {
            get {
                return _factory;
            }
            set {
                if ((_factory == null)) {
                    _factory = value;
                }
                else {
                    throw new global::System.NotSupportedException();
                }
            }
        }
        
        /// <summary>
        /// Built and cached on first read; it calls _factory.GetRibbonFactory(), which needs
        /// Factory to be set already.
        /// </summary>
        internal static global::WordTemplate1.ThisRibbonCollection Ribbons {
            get {
                if ((_ThisRibbonCollection == null)) {
                    _ThisRibbonCollection = new global::WordTemplate1.ThisRibbonCollection(_factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }
}
