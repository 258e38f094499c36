namespace QuareNia.SdileneCtrls.TabControls
{
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>----------Třída nadědující třídu AldemexTabControl2 kvůli skrývání a zobrazování TabPage --------</summary>
  public class AldemexTabControl2Ex : AldemexTabControl2
  {

    #region Private fields

    /// <summary>This HashTable stores the visible of TabPages.</summary>
    public Hashtable TabPage_visible;

    /// <summary>The TabPage that was lastly selected.</summary>
    public TabPage LastSelected;

    /// <summary>Save if it is needed</summary>
    public bool _zmenaZal = true;

    #endregion

    public AldemexTabControl2Ex()
    {
      // creating Hashtable
      this.TabPage_visible = new Hashtable();
    }

    #region Public Properties

    /// <summary>Test if it is neccesary to save after changes in control.</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool ZmenaTabPages
    {
      get
      {
        return this._zmenaZal;
      }
      set
      {
        this._zmenaZal = value;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// This function marks the TabPage as hidden
    /// </summary>
    /// <param name="t">TabPage which should be hidden</param>
    public void RemoveTab(TabPage t)
    {
      // A page counts only when it is already recorded as visible; pages that are unknown, or that
      // are not keyed by their Name, are ignored.
      if (object.Equals(this.TabPage_visible[t.Name], true))
      {
        // Marks a change only when the state actually flips, so hiding a page twice flags it once.
        this._zmenaZal = true;
        this.TabPage_visible[t.Name] = false;
      }
    }

    /// <summary>
    /// This function marks the TabPage as visible
    /// </summary>
    /// <param name="t">TabPage which should be shown</param>
    public void AddTab(TabPage t)
    {
      // Only pages recorded as hidden are re-shown; unrecorded names are not added.
      if (object.Equals(this.TabPage_visible[t.Name], false))
      {
        this._zmenaZal = true;
        this.TabPage_visible[t.Name] = true;
      }
    }

    /// <summary>Inserts a TabPage at the given position.</summary>
    /// <param name="tabNumber">Position; out of range appends the page.</param>
    /// <param name="tp">TabPage to insert</param>
    public void VlozTab(int tabNumber, TabPage tp)
    {
      int PocetTab = this.Controls.Count;
      // An index equal to the count is treated as valid and inserted through the loops. A negative
      // index, or one above the count, appends and skips the selection restore.
      if (tabNumber < 0 || tabNumber > PocetTab)
      {
        this.Controls.Add(tp); return;
      }

      // The new page goes in at tabNumber.
      int vybrany = tabNumber;
      Control[] tock = new Control[PocetTab];

      // Copies the pages out first, because Clear empties the collection being rebuilt.
      this.Controls.CopyTo(tock, 0);

      this.Controls.Clear();
      for (int i = 0; i < vybrany; i++)
        this.Controls.Add(tock[i]);
      this.Controls.Add(tp);
      for (int i = System.Math.Max(vybrany, 0); i < PocetTab; i++)
        this.Controls.Add(tock[i]);

      // After inserting, the selection falls on the new page.
      this.SelectedIndex = vybrany;
    }

    #endregion
  }
}
