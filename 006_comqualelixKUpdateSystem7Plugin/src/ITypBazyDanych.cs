/*
 * Abstracts a database type that runs SQL scripts for a contact and database number and reports
 * its enum value.
 */
using com.qualelix.tools.MSSqlHelper.Definicje;

namespace com.qualelix.KUpdate.System7Plugin
{
    public interface ITypBazyDanych
    {         
        void WykonajSkryptySQL(KontekstBazy kbz, long uidKontaktu, string numerBazy, bool nowaBaza);
        TypBazyDanychEnum DajTypBazyDanych();         
    }
}
