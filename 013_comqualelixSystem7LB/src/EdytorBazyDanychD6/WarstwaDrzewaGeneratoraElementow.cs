/*
 * Defines two data holders for an element-generation tree. A persistent layer object pairs a layer
 * kind from TypWarstwyDrzewaGenerowaniaElementowEnum with a name, a material name and a
 * dimension-series name. A node object does not derive from ObiektTrwaly; it keeps its own Uid and
 * refers to its parent only through UidWezlaNadrzednego. Rebuilding the tree therefore means
 * matching that value against other nodes' Uid. The node also carries name and index templates,
 * four VAT rates with their own use flags, weights, packaging data, status flags and a validity
 * term.
 */
using com.qualelix.System7.Narzedzia;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6 {
    /// <summary>
    /// Only stores values. No member checks that the names are set, so each is null on a new
    /// instance until assigned.
    /// </summary>
    public class WarstwaDrzewaGeneratoraElementow : com.qualelix.System7.Obiekt.ObiektTrwaly {

        private TypWarstwyDrzewaGenerowaniaElementowEnum _Typ;

        public TypWarstwyDrzewaGenerowaniaElementowEnum Typ {
            get { return _Typ; }
            set { _Typ = value; }
        }

        private string _Nazwa;

        public virtual string Nazwa {
            get {
                return _Nazwa;
            }
            set {
                _Nazwa = value;
            }
        }

        private string _NazwaMaterialu;

        public virtual string NazwaMaterialu {
            get {
                return _NazwaMaterialu;
            }
            set {
                _NazwaMaterialu = value;
            }
        }

        private string _NazwaCiaguWymiarowego;

        public string NazwaCiaguWymiarowego {
            get {
                return _NazwaCiaguWymiarowego;
            }
            set {
                _NazwaCiaguWymiarowego = value;
            }
        }
    }

    /// <summary>
    /// Holds no reference to a parent or to children, so the hierarchy exists only through the Uid
    /// values. UidWezlaNadrzednego is 0 until assigned.
    /// </summary>
    public class WezelDrzewaGenerowaniaElementow {

        public WezelDrzewaGenerowaniaElementow(){
        
        }

        /// <summary>
        /// Declared here rather than inherited, since this class derives only from object.
        /// </summary>
        private long _Uid;

        public long Uid {
            get {
                return _Uid;
            }
            set {
                _Uid = value;
            }
        }

        private string _Nazwa;

        public virtual string Nazwa {
            get {
                return _Nazwa;
            }
            set {
                _Nazwa = value;
            }
        }

        /// <summary>
        /// Holds a long id, not a reference. Nothing here checks that it matches an existing node's
        /// Uid.
        /// </summary>
        private long _UidWezlaNadrzednego;

        public long UidWezlaNadrzednego {
            get {
                return _UidWezlaNadrzednego;
            }
            set {
                _UidWezlaNadrzednego = value;
            }
        }

        private string _IndeksElementu;

        public string IndeksElementu {
            get {
                return _IndeksElementu;
            }
            set {
                _IndeksElementu = value;
            }
        }

        private string _NazwaElementu;

        public string NazwaElementu {
            get {
                return _NazwaElementu;
            }
            set {
                _NazwaElementu = value;
            }
        }

        /// <summary>
        /// Both templates default to an empty string rather than null, so they can be read or
        /// concatenated without a null check until null is assigned.
        /// </summary>
        private string _SzablonGenerowaniaNazwElementow = "";

        public string SzablonGenerowaniaNazwElementow {
            get {
                return _SzablonGenerowaniaNazwElementow;
            }
            set {
                _SzablonGenerowaniaNazwElementow = value;
            }
        }

        private string _SzablonGenerowaniaIndeksowElementow = "";

        public string SzablonGenerowaniaIndeksowElementow {
            get {
                return _SzablonGenerowaniaIndeksowElementow;
            }
            set {
                _SzablonGenerowaniaIndeksowElementow = value;
            }
        }

        /// <summary>
        /// Each of the four rates has a matching Uzywaj flag, but the flag does not gate the value:
        /// the getter returns the stored rate whatever the flag says.
        /// </summary>
        private decimal _Vat;

        public decimal Vat {
            get {
                return _Vat;
            }
            set {
                _Vat = value;
            }
        }

        private decimal _Vat2;

        public decimal Vat2 {
            get {
                return _Vat2;
            }
            set {
                _Vat2 = value;
            }
        }

        private decimal _VatMontazu;

        public decimal VatMontazu {
            get {
                return _VatMontazu;
            }
            set {
                _VatMontazu = value;
            }
        }

        private decimal _Vat2Montazu;

        public decimal Vat2Montazu {
            get {
                return _Vat2Montazu;
            }
            set {
                _Vat2Montazu = value;
            }
        }

        /// <summary>
        /// All four use flags start false, so a new node has none of its VAT rates switched on.
        /// </summary>
        private bool _UzywajVat;

        public bool UzywajVat {
            get {
                return _UzywajVat;
            }
            set {
                _UzywajVat = value;
            }
        }

        private bool _UzywajVat2;

        public bool UzywajVat2 {
            get {
                return _UzywajVat2;
            }
            set {
                _UzywajVat2 = value;
            }
        }

        private bool _UzywajVatMontazu;

        public bool UzywajVatMontazu {
            get {
                return _UzywajVatMontazu;
            }
            set {
                _UzywajVatMontazu = value;
            }
        }

        private bool _UzywajVat2Montazu;

        public bool UzywajVat2Montazu {
            get {
                return _UzywajVat2Montazu;
            }
            set {
                _UzywajVat2Montazu = value;
            }
        }

        /// <summary>
        /// The weights and the pieces-per-package count are decimals with no range check, so 0 or
        /// negative values are stored as given.
        /// </summary>
        private decimal _WagaNetto;

        public decimal WagaNetto {
            get {
                return _WagaNetto;
            }
            set {
                _WagaNetto = value;
            }
        }

        /// <summary>
        /// Orientacja and JednostkaMiary are plain ints. This class neither validates them nor
        /// gives their values a meaning.
        /// </summary>
        private int _Orientacja;

        public int Orientacja {
            get {
                return _Orientacja;
            }
            set {
                _Orientacja = value;
            }
        }

        private decimal _WagaOpakowania;

        public decimal WagaOpakowania {
            get {
                return _WagaOpakowania;
            }
            set {
                _WagaOpakowania = value;
            }
        }

        private decimal _IloscSztukWOpakowaniu;

        public decimal IloscSztukWOpakowaniu {
            get {
                return _IloscSztukWOpakowaniu;
            }
            set {
                _IloscSztukWOpakowaniu = value;
            }
        }

        private int _JednostkaMiary;

        public int JednostkaMiary {
            get {
                return _JednostkaMiary;
            }
            set {
                _JednostkaMiary = value;
            }
        }

        /// <summary>
        /// These four flags are independent and all start false on a new node. Nothing here stops
        /// two of them from being true together.
        /// </summary>
        private bool _ElementWylacznieProjektowy;

        public bool ElementWylacznieProjektowy {
            get {
                return _ElementWylacznieProjektowy;
            }
            set {
                _ElementWylacznieProjektowy = value;
            }
        }

        private bool _ElementWycofany;

        public bool ElementWycofany {
            get {
                return _ElementWycofany;
            }
            set {
                _ElementWycofany = value;
            }
        }

        private bool _ElementPrzezroczysty;

        public bool ElementPrzezroczysty {
            get {
                return _ElementPrzezroczysty;
            }
            set {
                _ElementPrzezroczysty = value;
            }
        }

        private bool _Wyrob;

        public bool Wyrob {
            get {
                return _Wyrob;
            }
            set {
                _Wyrob = value;
            }
        }

        /// <summary>
        /// Stored as an int with no unit or range check, and 0 on a new node.
        /// </summary>
        private int _TerminWaznosci;

        public int TerminWaznosci {
            get {
                return _TerminWaznosci;
            }
            set {
                _TerminWaznosci = value;
            }
        }
    }
}
