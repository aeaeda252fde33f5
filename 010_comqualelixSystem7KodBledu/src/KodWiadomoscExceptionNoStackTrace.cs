/*
 * An exception whose stack trace is always empty and whose Message is the text given to the
 * constructor, since the base message is never set.
 */
using System;

namespace com.qualelix.System7.KodBledu {
    public class KodWiadomoscExceptionNoStackTrace : Exception {
        string _Message = string.Empty;
        public KodWiadomoscExceptionNoStackTrace(string message): base() {
            _Message = message;
        }
        public override string StackTrace {
            //sprawia że stack trace jest puste
            get {
                return "";
            }
        }
        public override string Message {
            get {
                return _Message;
            }
        }
        
    }
}
