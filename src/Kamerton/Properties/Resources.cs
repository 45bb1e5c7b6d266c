/*
 * Exposes images, icons and one stream embedded in the assembly as typed static properties. A
 * single ResourceManager is created on the first read of any property, kept in a static field, and
 * loads the compiled resource set named after this class from the assembly that holds it. Every
 * property passes its own key and the optional Culture override to that manager. Most then cast
 * the returned object to Bitmap, two cast it to Icon, and alarm asks for a stream instead. Setting
 * Culture before reading a property changes which localized set later lookups draw from; leaving
 * it null defers to the calling thread's UI culture.
 */
namespace Kamerton.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или заново постройте свой VS-проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Cached manager shared by every property. It stays null until ResourceManager is first
        /// read, and nothing in this class resets it afterwards, so all later lookups reuse the
        /// same instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every lookup. It starts as null, and a null culture makes
        /// ResourceManager resolve against the current thread's CurrentUICulture, so no assignment
        /// is needed for the default behavior.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The attribute silences the analyzer warning about uncalled code; every member is static,
        /// so nothing needs an instance of this class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation: the manager is built only on first access, so loading the class
                // alone does not open the embedded resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the manifest name of the embedded .resources data.
                    // A mismatch surfaces as MissingManifestResourceException on the first
                    // GetObject or GetStream call, not in this constructor. Passing this type's
                    // Assembly ties lookup to the assembly containing these resources, and
                    // satellite assemblies are searched for other cultures.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Kamerton.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Read by every property getter on each call, so a new value takes effect on the next
            // property read, not on objects already returned.
            get {
                return resourceCulture;
            }
            set {
                // No validation is done; assigning null restores the thread-culture default.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Property and key share one name. The getter keeps no result of its own, so each read
        /// goes back to ResourceManager for a fresh lookup.
        /// </summary>
        internal static System.Drawing.Bitmap Absent {
            get {
                // GetObject searches the chosen culture, then its parent cultures, then the
                // neutral resources. A key missing from all of them yields null, which the cast
                // below passes through, so callers can receive a null Bitmap.
                object obj = ResourceManager.GetObject("Absent", resourceCulture);
                // The cast throws InvalidCastException if the entry under this key was stored as a
                // different type, for example an icon read through a Bitmap property.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// This is the only member that returns a stream rather than a deserialized object. The key
        /// is the lowercase name exactly as written, since lookups are case-sensitive by default.
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream alarm {
            get {
                // GetStream throws InvalidOperationException when the entry is not stored as a
                // stream and returns null for a missing key. The result is IDisposable, so code
                // that reads it should dispose it when done.
                return ResourceManager.GetStream("alarm", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same lookup path as the bitmap properties, but the object is cast to Icon, so the
        /// matching .resx entry must hold icon data. AnnPS below follows the same rule.
        /// </summary>
        internal static System.Drawing.Icon AnnPRG2 {
            get {
                object obj = ResourceManager.GetObject("AnnPRG2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon AnnPS {
            get {
                object obj = ResourceManager.GetObject("AnnPS", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Audio {
            get {
                object obj = ResourceManager.GetObject("Audio", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AudioNo {
            get {
                object obj = ResourceManager.GetObject("AudioNo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg1 {
            get {
                object obj = ResourceManager.GetObject("bg1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BuilderDialog_delete {
            get {
                object obj = ResourceManager.GetObject("BuilderDialog_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cloudy {
            get {
                object obj = ResourceManager.GetObject("Cloudy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap COPY_2 {
            get {
                object obj = ResourceManager.GetObject("COPY_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Critical {
            get {
                object obj = ResourceManager.GetObject("Critical", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ctxhelp_hide {
            get {
                object obj = ResourceManager.GetObject("ctxhelp_hide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DELETE_2 {
            get {
                object obj = ResourceManager.GetObject("DELETE_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EditInformationHS {
            get {
                object obj = ResourceManager.GetObject("EditInformationHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Event {
            get {
                object obj = ResourceManager.GetObject("Event", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FORBKGRN {
            get {
                object obj = ResourceManager.GetObject("FORBKGRN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fSEARCH_00 {
            get {
                object obj = ResourceManager.GetObject("fSEARCH_00", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key is the literal string shown; renaming the property without the matching .resx
        /// entry breaks the link, because the generator derives the property name from the key.
        /// </summary>
        internal static System.Drawing.Bitmap J0285106 {
            get {
                object obj = ResourceManager.GetObject("J0285106", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Network_Drive {
            get {
                object obj = ResourceManager.GetObject("Network_Drive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoAction {
            get {
                object obj = ResourceManager.GetObject("NoAction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoEvent {
            get {
                object obj = ResourceManager.GetObject("NoEvent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoNet {
            get {
                object obj = ResourceManager.GetObject("NoNet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap nono {
            get {
                object obj = ResourceManager.GetObject("nono", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NoRecord {
            get {
                object obj = ResourceManager.GetObject("NoRecord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NOTE {
            get {
                object obj = ResourceManager.GetObject("NOTE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NOTE_Down {
            get {
                object obj = ResourceManager.GetObject("NOTE_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NOTE_Pause {
            get {
                object obj = ResourceManager.GetObject("NOTE_Pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NOTE_Up {
            get {
                object obj = ResourceManager.GetObject("NOTE_Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// NOTE250, NOTE1000 and NOTE4000 are three independent keys. Each getter fetches only its
        /// own entry, and none depends on another.
        /// </summary>
        internal static System.Drawing.Bitmap NOTE1000 {
            get {
                object obj = ResourceManager.GetObject("NOTE1000", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NOTE250 {
            get {
                object obj = ResourceManager.GetObject("NOTE250", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NOTE4000 {
            get {
                object obj = ResourceManager.GetObject("NOTE4000", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Despite its name, this returns the image stored under the key "Null". It is an ordinary
        /// lookup and yields null only if that key is absent.
        /// </summary>
        internal static System.Drawing.Bitmap Null {
            get {
                object obj = ResourceManager.GetObject("Null", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OK {
            get {
                object obj = ResourceManager.GetObject("OK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OnLine {
            get {
                object obj = ResourceManager.GetObject("OnLine", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pergam1 {
            get {
                object obj = ResourceManager.GetObject("Pergam1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pictorial14 {
            get {
                object obj = ResourceManager.GetObject("pictorial14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Rainy {
            get {
                object obj = ResourceManager.GetObject("Rainy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RecordHS {
            get {
                object obj = ResourceManager.GetObject("RecordHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject("Refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// Refresh and Refresh1 are separate entries fetched independently; changing one image in
        /// the .resx does not affect the other.
        /// </summary>
        internal static System.Drawing.Bitmap Refresh1 {
            get {
                object obj = ResourceManager.GetObject("Refresh1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RefreshDocView {
            get {
                object obj = ResourceManager.GetObject("RefreshDocView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Run {
            get {
                object obj = ResourceManager.GetObject("Run", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveHS {
            get {
                object obj = ResourceManager.GetObject("saveHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Scenario {
            get {
                object obj = ResourceManager.GetObject("Scenario", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SOS {
            get {
                object obj = ResourceManager.GetObject("SOS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Special {
            get {
                object obj = ResourceManager.GetObject("Special", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StylesheetEntry {
            get {
                object obj = ResourceManager.GetObject("StylesheetEntry", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TaskHL {
            get {
                object obj = ResourceManager.GetObject("TaskHL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key is spelled "Unknow" both here and in the resource data. Correcting the spelling
        /// on only one side makes this getter return null.
        /// </summary>
        internal static System.Drawing.Bitmap Unknow {
            get {
                object obj = ResourceManager.GetObject("Unknow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VSFolder_open {
            get {
                object obj = ResourceManager.GetObject("VSFolder_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The key is lowercase, unlike most neighbours. Because matching is case-sensitive, a
        /// .resx entry named with different casing would not be found here.
        /// </summary>
        internal static System.Drawing.Bitmap warning {
            get {
                // Like every getter in this class, this repeats the lookup on each read. A Culture
                // change between two reads can therefore return images from different localized
                // sets.
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
