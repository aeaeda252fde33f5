/*
 * Turns calls that signal failure through their return value into exceptions. Each overload runs
 * the given delegate, and when it returns false, or null for FunctionCallFailed, it throws a
 * KodWiadomoscException built from the code and Wiadomosc that the delegate reported. The delegate
 * reports them either through ref parameters or into a KodWiadomoscReference holder that is
 * created fresh for each call. On success the wrapper returns normally, passing on the out value,
 * the holder's returnValue or the non-null result.
 */
using com.qualelix.krk.Contracts;

namespace com.qualelix.System7.KodBledu {
    public static class KodWiadomoscPatternMethodConversionThrowIfExtensions {
        public static void ActionCallFailed(this Throw.IfExtensionBaseClass c, KwGeneralAction kodWiadomoscAction) {
            var kw = new KodWiadomoscReference();
            // The holder is read only after a false return, so whatever the delegate left in Code
            // and wiadomosc, or the empty defaults, becomes the content of the exception.
            if (!kodWiadomoscAction(kw)) {
                throw new KodWiadomoscException(kw.Code, kw.wiadomosc);
            }
        }

        public static void ActionCallFailed(this Throw.IfExtensionBaseClass c, KwAction kodWiadomoscAction) {
            // These defaults apply if the delegate fails without assigning them. For example, a
            // delegate that sets kod to "E1" and returns false produces an exception whose
            // KodBledu is "E1".
            var kod = string.Empty;
            var wiadomosc = new Wiadomosc();
            if (!kodWiadomoscAction( ref kod, ref wiadomosc)) {
                throw new KodWiadomoscException(kod, wiadomosc);
            }
        }
        public static void ActionCallFailed<T1>(this Throw.IfExtensionBaseClass c, KwAction<T1> kodWiadomoscAction, T1 arg1) {
            var kod = string.Empty;
            var wiadomosc = new Wiadomosc();
            if (!kodWiadomoscAction( arg1, ref kod, ref wiadomosc)) {
                throw new KodWiadomoscException(kod, wiadomosc);
            }
        }

        public static void ActionCallFailed<T1, T2>(this Throw.IfExtensionBaseClass c, KwAction<T1,T2> kodWiadomoscAction, T1 arg1, T2 arg2) {
            var kod = string.Empty;
            var wiadomosc = new Wiadomosc();
            if (!kodWiadomoscAction(arg1, arg2, ref kod, ref wiadomosc)) {
                throw new KodWiadomoscException(kod, wiadomosc);
            }
        }
        public static void ActionCallFailed<T1, T2, T3>(this Throw.IfExtensionBaseClass c, KwAction<T1, T2, T3> kodWiadomoscAction, T1 arg1, T2 arg2, T3 arg3) {
            var kod = string.Empty;
            var wiadomosc = new Wiadomosc();
            if (!kodWiadomoscAction(arg1, arg2, arg3, ref kod, ref wiadomosc)) {
                throw new KodWiadomoscException(kod, wiadomosc);
            }
        }
        
        /// <summary>
        /// Null is the only failure signal here, and the class constraint makes that check
        /// possible; any non-null value is returned unchanged.
        /// </summary>
        public static TReturn FunctionCallFailed<TReturn>(this Throw.IfExtensionBaseClass c, NullIsErrorFunction<TReturn> nullIsErrorFunction) where TReturn: class {
            var kw = new KodWiadomoscReference();
            var retValue = nullIsErrorFunction(kw);
            if(retValue != null) return retValue;
            throw new KodWiadomoscException(kw.Code, kw.wiadomosc);
        }



        public static TReturn OutFunctionCallFailed<TReturn>(this Throw.IfExtensionBaseClass c, OutFunction<TReturn> kodWiadomsocOutFunction) {
            var kwr = new KodWiadomoscReturnReference<TReturn>();
            // returnValue is taken from the holder only on a true return; on false it is ignored
            // and the holder's code and message are thrown.
            if (kodWiadomsocOutFunction(kwr)) {
                return kwr.returnValue;
            }
            throw new KodWiadomoscException(kwr.Code, kwr.wiadomosc);
        }

        public static TReturn OutFunctionCallFailed<TReturn>(this Throw.IfExtensionBaseClass c, KwOutFunction<TReturn> kodWiadomoscOutFunction) {
            var kod = string.Empty;
            var wiadomosc = new Wiadomosc();
            TReturn returnValue;
            // Because returnValue is an out parameter, the delegate must assign it on every normal
            // return, but it is handed back only on success.
            if (!kodWiadomoscOutFunction( out returnValue, ref kod, ref wiadomosc)) {
                throw new KodWiadomoscException(kod, wiadomosc);
            }
            return returnValue;
        }
        public static TReturn OutFunctionCallFailed<T1, TReturn>(this Throw.IfExtensionBaseClass c, KwOutFunction<T1, TReturn> kodWiadomoscOutFunction, T1 arg1) {
            var kod = string.Empty;
            var wiadomosc = new Wiadomosc();
            TReturn returnValue;
            if (!kodWiadomoscOutFunction( arg1, out returnValue, ref kod, ref wiadomosc)) {
                throw new KodWiadomoscException(kod, wiadomosc);
            }
            return returnValue;
        }
        #region Delegates

        public delegate bool KwGeneralAction(KodWiadomoscReference kw);

        public delegate bool KwAction<T1>(T1 arg1, ref string kod, ref Wiadomosc wiadomosc);
        public delegate bool KwAction<T1,T2>(T1 arg1, T2 arg2, ref string kod, ref Wiadomosc wiadomosc);
        public delegate bool KwAction<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3, ref string kod, ref Wiadomosc wiadomosc);

        public delegate TRet NullIsErrorFunction<out TRet>(KodWiadomoscReference kw);

        public delegate bool OutFunction<TRet>(KodWiadomoscReturnReference<TRet> kwr);

        public delegate bool KwAction(ref string kod, ref Wiadomosc wiadomosc);

        public delegate bool KwOutFunction<TOut>(out TOut argOut, ref string kod, ref Wiadomosc wiadomosc);
        public delegate bool KwOutFunction<T1, TOut>(T1 arg1, out TOut argOut, ref string kod, ref Wiadomosc wiadomosc);
        #endregion
        #region Klasy pomocnicze
        /// <summary>
        /// The mutable holder passed to the delegate. Code starts as an empty string and wiadomosc
        /// as a new Wiadomosc, so a failure that fills neither still gives the exception a code and
        /// a message.
        /// </summary>
        public class KodWiadomoscReference {
            public string Code = string.Empty;
            public Wiadomosc wiadomosc = new Wiadomosc();
        }
        /// <summary>
        /// Adds a slot for the result, which OutFunctionCallFailed reads back only when the
        /// delegate reports success.
        /// </summary>
        public class KodWiadomoscReturnReference<T>: KodWiadomoscReference {
            public T returnValue;
        }
        #endregion

    }
}
