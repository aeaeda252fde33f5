/*
 * Describes an installer state in which moving forward or back each returns an XtraUserControl.
 */
using DevExpress.XtraEditors;

namespace com.qualelix.KUpdate.System7Plugin
{
    interface IStanInstalatoraBazyDanychS7
    {
        XtraUserControl WykonajDalej(System7 system7, Edytory edytory);
        XtraUserControl WykonajWstecz(System7 system7, Edytory edytory);
    }
}
