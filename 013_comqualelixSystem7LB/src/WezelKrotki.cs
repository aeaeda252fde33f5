/*
 * Holds a short node record with two text identifiers, Did and DidAsocjacyjny, both starting as
 * empty strings rather than null, with no other logic.
 */
using System.Xml.Serialization;




using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
	/// Obiekt Wezel Krotki.
	/// </summary>
	public class WezelKrotki : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
        /// <summary>
        /// The parameterless constructor leaves both identifiers at their empty defaults.
        /// </summary>
        public WezelKrotki() { }
		
        #region Private fields
        private string _DidAsocjacyjny = "";
        private string _Did = "";
        #endregion

       

        #region Public properties
             /// <summary>
		    /// 
		    /// </summary>
        public virtual string DidAsocjacyjny
        {
			    get { return this._DidAsocjacyjny; }
			    set { this._DidAsocjacyjny = value; }
		}
          /// <summary>
		    /// 
		    /// </summary>
        public virtual string Did
        {
			    get { return this._Did; }
			    set { this._Did = value; }
		}
       
        #endregion

    }
}
