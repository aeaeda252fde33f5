/*
 * User control that shows every 6.9 installation found in the registry as "folder [database file]"
 * and returns the one the user selects. The constructor makes the given Designer69 read the
 * registry and adds one row per list entry, in list order. Because of that order, the list box's
 * SelectedIndex points straight into both of that object's lists.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using com.qualelix.KUpdate.Plugin;
using com.qualelix.System7.IntegratorUslug.Funkcje;

namespace com.qualelix.KUpdate.Designer69Plugin
{
	public partial class WyborAplikacjiD69 : DevExpress.XtraEditors.XtraUserControl, IEdytor
	{
		private Designer69 _AplikacjaD69;

		/// <summary>
		/// If no row is selected, SelectedIndex is -1 and the list indexer throws.
		/// </summary>
		public string FolderAplikacji
		{
			get { return _AplikacjaD69.FolderyAplikacji[listBoxWyborFolderuAplikacjiD6.SelectedIndex]; }
		}

		public string SciezkaDoPlikuBazyDanych
		{
			get { return _AplikacjaD69.SciezkiDoPlikowBazyDanych[listBoxWyborFolderuAplikacjiD6.SelectedIndex]; }
		}

		public bool IstniejeZainstalowanaAplikacja
		{
			get { return listBoxWyborFolderuAplikacjiD6.Items.Count > 0; }
		}

		public WyborAplikacjiD69(Designer69 aplikacjaD69)
		{
			InitializeComponent();

			Dock = DockStyle.Fill;

			labelWyborFolderuAplikacjiD6.Text = Tlumacz.DajTekst(Teksty.WybierzFolderIBazeDoAktualizacji);

			_AplikacjaD69 = aplikacjaD69;
			aplikacjaD69.WczytajZRejestruListyFolderowAplikacjiIPlikowBazDanych();

			for (int i = 0; i < aplikacjaD69.FolderyAplikacji.Count; i++)
			{
				string pozycjaNaListyUstawienAplikacjiD6 = String.Format("{0} [{1}]", aplikacjaD69.FolderyAplikacji[i], aplikacjaD69.SciezkiDoPlikowBazyDanych[i]);
				listBoxWyborFolderuAplikacjiD6.Items.Add(pozycjaNaListyUstawienAplikacjiD6);
			}
		}

		#region IEdytor Members

		public string Nazwa()
		{
			return Tlumacz.DajTekst(Teksty.Aktualizacja);
		}

		/// <summary>
		/// Accepts every state without checking the selection.
		/// </summary>
		public bool Waliduj()
		{
			return true;
		}

		#endregion
	}
}
