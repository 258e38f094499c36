/*
 * Shows and edits one document in a WPF detail control. InitUI fills the type combo and the
 * attribute checkboxes from the Helper lists, and it has to run before Document is assigned,
 * because the Document setter selects combo items and binds to those checkboxes. Assigning a
 * document makes it the DataContext and hooks its PropertyChanged. It then sets the type combo,
 * the favourite star and which fields can be edited. After that it rebuilds one editor row per
 * property of the document's type and binds each editor two-way to the matching value on the
 * selected version. Save, load, new version, favourite and download are not done here: they are
 * raised as events for the host to handle. Changes to the document's SelectedVersion or Type
 * rebuild the editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Aldemex.Dms.BusinessLayer;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using Xceed.Wpf.Toolkit;
using ComboBox = System.Windows.Controls.ComboBox;
using MessageBox = System.Windows.MessageBox;

namespace AspeClient.modulDMS.Detail
{
    /// <summary>
    /// Interaction logic for Detail.xaml
    /// </summary>
    public partial class Detail
    {
        #region PRIVATE MEMBERS

        /// <summary>
        /// Host control. The Document setter uses it only to detach and reattach the host's tab
        /// SelectionChanged handler while the type combo is reset; when it is null, that step is
        /// skipped.
        /// </summary>
        private wpfModulDMSControl _hlavni;
        /// <summary>
        /// Document being shown. The Document setter keeps this control subscribed to
        /// PropertyChanged on this instance only.
        /// </summary>
        private DocumentBo currentDocument;
        /// <summary>
        /// Type the document had when it was assigned. While it is non-null,
        /// cbTyp_OnSelectionChanged never writes to the document's Type, so a typed document cannot
        /// have its type changed from the combo.
        /// </summary>
        private TypeDto oldType;
        /// <summary>
        /// User passed to the message panel when an existing document's messages are loaded.
        /// </summary>
        private UserDto workingUser;

        #endregion PRIVATE MEMBERS

        #region PROPERTIES

        public wpfModulDMSControl Hlavni
        {
            get { return this._hlavni; }

            set { this._hlavni = value; }
        }

        /// <summary>
        /// Null assignments are ignored, so the previous document stays displayed and subscribed.
        /// </summary>
        public DocumentBo Document
        {
            get { return currentDocument; }
            set
            {
                if (value == null)
                {
                    return;
                }

                if (currentDocument != null)
                {
                    // Unhooks the old document so that its later changes no longer rebuild this
                    // view.
                    currentDocument.PropertyChanged -= currentDocument_PropertyChanged;
                }

                this.currentDocument = value;
                this.DataContext = currentDocument;
                // Captured before the combo selection changes below, so the SelectionChanged
                // raised by selecting an existing document's type returns early instead of writing
                // the type back.
                oldType = currentDocument == null ? null : currentDocument.Type;

                //nastaveni pri novem dokumentu
                if (currentDocument == null)
                {
                    return;
                }
                // From here on, SelectedVersion and Type changes on this document trigger
                // currentDocument_PropertyChanged.
                currentDocument.PropertyChanged += currentDocument_PropertyChanged;

                // A new document gets cleared messages and the empty type item (index 0).
                // SelectionChanged is a bubbling routed event, so the host's tab handler is
                // detached around the reset.
                if (currentDocument.State == ObjectState.New)
                {
                    //zaaktualizuju zalozku dokument na zaklade dat v currentdocument
                    if(Hlavni != null)
                        Hlavni.TabControlHlavni.SelectionChanged -= this.Hlavni.tabControlDokumenty_SelectionChanged;

                    detailDokument.ctrlZpravy.ClearMessages();
                    detailDokument.cbTyp.SelectedIndex = 0;

                    if (Hlavni != null)
                        Hlavni.TabControlHlavni.SelectionChanged += Hlavni.tabControlDokumenty_SelectionChanged;
                }
                else
                {
                    //zakladni info o dokumentu
                    detailDokument.ctrlZpravy.LoadMessages(currentDocument.Code, WorkingUser);

                    if (currentDocument.Type == null)
                    {
                        detailDokument.cbTyp.SelectedIndex = 0;
                    }
                    else
                    {
                        // Matches on the TypeDto Code, not on reference. SingleOrDefault yields
                        // null, which clears the selection, when no item has that code, and throws
                        // if two items share it.
                        var type = detailDokument.cbTyp.Items.OfType<ComboBoxItem>()
                            .SingleOrDefault(i => i.DataContext is TypeDto && (i.DataContext as TypeDto).Code == currentDocument.Type.Code);
                        detailDokument.cbTyp.SelectedItem = type;
                    }
                }

                // The full star is shown only for a saved document that is a favourite; new
                // documents always get the empty star.
                SetBtnFavoriteStyle(currentDocument.State != ObjectState.New && currentDocument.IsFavorite);
                // Order matters: initProperties must create the tagged editors before
                // bindProperties can find them. bindAttributes needs the checkboxes that InitUI
                // created, otherwise it binds nothing.
                setEditableProperties();

                //verze
                initGridVerze();

                //obsah
                initProperties();
                bindProperties();
                bindAttributes();
            }
        }

        /// <summary>
        /// Assigning a user whose Code equals the current user's Code is ignored, so the existing
        /// instance is kept.
        /// </summary>
        public UserDto WorkingUser
        {
            get { return this.workingUser; }
            set { 
                if(this.workingUser != null && this.workingUser.Code == value.Code)
                    return;

                this.workingUser = value;
            }
        }

        #endregion PROPERTIES

        #region CONSTRUCTOR

        /// <summary>
        /// Handlers are registered only here, so each sub-control event gets exactly one
        /// subscription for the control's lifetime.
        /// </summary>
        public Detail()
        {
            InitializeComponent();

            RegistraceHandleru();
            initGridReference();
        }

        /// <summary>
        /// Stores the host control that the Document setter uses when it resets the type combo.
        /// </summary>
        public void Init(wpfModulDMSControl hlavni)
        {
            Hlavni = hlavni;
        }

        /// <summary>
        /// Must run before Document is set. Running it again clears the combo items and the
        /// attribute checkboxes, which drops their bindings until the next Document assignment.
        /// </summary>
        public void InitUI()
        {
            initTypes();
            initAttributes();
        }

        #endregion CONSTRUCTOR

        #region PUBLIC METHODS

        /// <summary>
        /// Switches the star button between two styles from the document sub-control's resources.
        /// Because a Style is replaced, any other property set on that Style is replaced as well.
        /// </summary>
        public void SetBtnFavoriteStyle(bool isFavorite)
        {
            string styleKey = isFavorite ? "StarFullButtonStyle" : "StarEmptyButtonStyle";
            detailDokument.but_Dok_Oblibene.Style = (Style)detailDokument.Resources[styleKey];
        }

        /// <summary>
        /// Brings the document tab to the front by selecting it.
        /// </summary>
        public void SwitchToDokumentTab()
        {
            tabDokument.IsSelected = true;
        }

        public event FileDownloadRequestedHandler FileDownloadRequested;
        /// <summary>
        /// Raises FileDownloadRequested with the version found in the sender's DataContext. It does
        /// nothing if the sender is not a FrameworkElement, its DataContext is not a VersionBo, or
        /// no one subscribed.
        /// </summary>
        public void clickDownloadFile(object sender)
        {
            var element = sender as FrameworkElement;
            if (element == null)
            {
                return;
            }
            var version = element.DataContext as VersionBo;
            if (version == null)
            {
                return;
            }
            if (FileDownloadRequested != null)
            {
                var args = new FileDownloadRequestedEventArgs(version);
                FileDownloadRequested(this, args);
            }
        }

        /// <summary>
        /// Signature of the handlers that receive the version chosen for download.
        /// </summary>
        public delegate void FileDownloadRequestedHandler(object sender, FileDownloadRequestedEventArgs args);

        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// Opens the menu and then offsets it by the current mouse coordinates taken from
        /// Mouse.GetPosition(null).
        /// </summary>
        private void showMenu(ContextMenu menu)
        {
            menu.IsOpen = true;

            //menu should popup on mouse click
            menu.VerticalOffset = Mouse.GetPosition(null).Y;
            menu.HorizontalOffset = Mouse.GetPosition(null).X;
        }

        // metoda provede registraci handleru
        private void RegistraceHandleru()
        {
            // The star button sends its click on as a SetFavoriteRequested event; the download
            // button goes through clickDownloadFile.
            detailDokument.but_Dok_Oblibene.Click += btnFavorite_OnClick;
            detailDokument.but_Dok_Stahnout.Click += hbDownloadFile_OnClick;
            // The validity time picker turns gray at midnight (see tpPlatnost_OnValueChanged).
            detailDokument.tp_Dok_Platnost.ValueChanged += tpPlatnost_OnValueChanged;
            // Type combo changes reach the document only while oldType is null.
            detailDokument.cbTyp.SelectionChanged += cbTyp_OnSelectionChanged;

            // Left-clicking the source link opens the EXIF window when the selected version has
            // EXIF data.
            detailDokument.desc_Dok_ZdrojOdkaz.MouseLeftButtonUp += hbZdroj_OnClick;

            // Version grid: a selection change may ask whether to save. The right-button down and
            // up pair opens the version context menu.
            detailVerze.dg_Verze.SelectionChanged += dgVerze_OnSelectionChanged;
            detailVerze.dg_Verze.MouseRightButtonDown += dgVerze_OnMouseRightButtonDown;
            detailVerze.dg_Verze.MouseRightButtonUp += dgVerze_OnMouseRightButtonUp;

            // Reference grid: the right-button down and up pair opens the delete-reference menu.
            detailRefernce.dg_Reference.MouseRightButtonDown += dgReference_OnMouseRightButtonDown;
            detailRefernce.dg_Reference.MouseRightButtonUp += dgReference_OnMouseRightButtonUp;

        }

        /// <summary>
        /// Rebuilds the type combo. Index 0 is always a placeholder whose null DataContext means
        /// "no type"; the Document setter selects it for new or untyped documents. The Helper types
        /// follow, sorted by Name.
        /// </summary>
        private void initTypes()
        {
            detailDokument.cbTyp.Items.Clear();

            var cbEmpty = new ComboBoxItem
            {
                Content = "<nevybráno>",
                DataContext = null
            };
            // Choosing this placeholder makes cbTyp_OnSelectionChanged assign a null Type,
            // provided oldType is null.
            detailDokument.cbTyp.Items.Add(cbEmpty);

            IEnumerable<TypeDto> sorted = Helper.Types.OrderBy(t => t.Name);
            foreach (TypeDto type in sorted)
            {
                var cbi = new ComboBoxItem
                {
                    Content = type.Name,
                    DataContext = type
                };
                // Each item carries its TypeDto in DataContext. The Document setter matches on
                // that DTO's Code, and cbTyp_OnSelectionChanged reads it back from there.
                detailDokument.cbTyp.Items.Add(cbi);
            }
        }
        
        private void initGridVerze()
        {
            // Hands the document to the version grid sub-control, together with this control as
            // its owner.
            detailVerze.init_GridVerze(this, currentDocument);
        }

        // metoda inicializuje datagridReference
        private void initGridReference()
        {
            // Prepares the reference grid once, from the constructor; it does not depend on a
            // document.
            detailRefernce.init_GridReference();
        }

        //atributy
        private void initAttributes()
        {
            var currentRow = 0;
            var currentColumn = -1;

            detailObsah.grid_Obs_Atr.Children.Clear();
            detailObsah.grid_Obs_Atr.RowDefinitions.Clear();

            detailObsah.grid_Obs_Atr.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(24d) });
            foreach (AttributeDto dto in Helper.Attributes)
            {
                currentColumn++;

                if (currentColumn >= 5)
                {
                    currentRow++;

                    detailObsah.grid_Obs_Atr.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(24d) });
                    currentColumn = 0;
                }

                var cb = new CheckBox()
                {
                    Content = dto.Name,
                    Tag = dto.Code,
                    VerticalContentAlignment = VerticalAlignment.Center
                };
                cb.SetValue(Grid.RowProperty, currentRow);
                cb.SetValue(Grid.ColumnProperty, currentColumn);

                detailObsah.grid_Obs_Atr.Children.Add(cb);
            }
        }

        /// <summary>
        /// Binds each checkbox two-way to IsSelected of the selected version's attribute with the
        /// same code. Single throws if the version has no attribute with that code or more than
        /// one. SetBinding replaces the binding from a previously shown version.
        /// </summary>
        private void bindAttributes()
        {
            foreach (CheckBox cb in detailObsah.grid_Obs_Atr.Children.OfType<CheckBox>())
            {
                if (!(cb.Tag is int))
                {
                    continue;
                }
                var atributeCode = (int)cb.Tag;

                VersionAttributeBo versionAttribute = currentDocument.SelectedVersion.Attributes.Single(a => a.AttributeCode == atributeCode);

                var binding = new Binding("IsSelected")
                {
                    Source = versionAttribute,
                    Mode = BindingMode.TwoWay,
                };
                cb.SetBinding(CheckBox.IsCheckedProperty, binding);
            }
        }

        /// <summary>
        /// Called when the user picks another version while the current one has changes. Yes asks
        /// the host to save with the picked version; No asks the host to load the picked version,
        /// dropping the changes.
        /// </summary>
        private void trySaveDocument(VersionBo selectedVersion)
        {
            var showMessageBoxResult = MessageBox.Show("Data byla změněna. Uložit?", "Aspe", MessageBoxButton.YesNo);
            switch (showMessageBoxResult)
            {
                case MessageBoxResult.Yes:
                    onSaveDocumentRequested(selectedVersion);
                    break;

                case MessageBoxResult.No:
                    onLoadDocumentRequested(selectedVersion);
                    break;

                // Any other result puts the grid selection back on the current version. The
                // handler is detached meanwhile so that the revert does not re-enter
                // dgVerze_OnSelectionChanged and ask again.
                default:
                    //neulozit zmeny -> zrusit
                    detailVerze.dg_Verze.SelectionChanged -= dgVerze_OnSelectionChanged;
                    detailVerze.dg_Verze.SelectedItem = currentDocument.SelectedVersion;
                    detailVerze.dg_Verze.SelectionChanged += dgVerze_OnSelectionChanged;
                    break;
            }
        }

        //nacteni
        public event LoadDocumentRequestedHandler LoadDocumentRequested;
        /// <summary>
        /// Signature of the handlers that receive the document and the version to load.
        /// </summary>
        public delegate void LoadDocumentRequestedHandler(object sender, LoadDocumentRequestedEventArgs args);

        /// <summary>
        /// Passes the shown document and the target version to the host. It does nothing without
        /// subscribers, so with no host attached the No choice leaves everything as it is.
        /// </summary>
        private void onLoadDocumentRequested(VersionBo selectedVersion)
        {
            if (LoadDocumentRequested == null)
            {
                return;
            }

            var args = new LoadDocumentRequestedEventArgs(currentDocument, selectedVersion);
            LoadDocumentRequested(this, args);
        }

        //ulozeni
        public event SaveDocumentRequestedHandler SaveDocumentRequested;
        /// <summary>
        /// Signature of the handlers that receive the document and the version to save.
        /// </summary>
        public delegate void SaveDocumentRequestedHandler(object sender, SaveDocumentRequestedEventArgs args);
        
        /// <summary>
        /// The version argument may be null: deleting a version requests a save with no target
        /// version.
        /// </summary>
        private void onSaveDocumentRequested(VersionBo selectedVersion)
        {
            if (SaveDocumentRequested == null)
            {
                return;
            }

            var args = new SaveDocumentRequestedEventArgs(currentDocument, selectedVersion);
            SaveDocumentRequested(this, args);
        }

        //nova verze
        public event NewDocumentVersionRequestedHandler NewDocumentVersionRequested;
        /// <summary>
        /// Signature of the handlers that receive the document that should get a new version.
        /// </summary>
        public delegate void NewDocumentVersionRequestedHandler(object sender, NewDocumentVersionRequestedEventArgs args);

        /// <summary>
        /// Raised only from the version context menu; the host creates the version.
        /// </summary>
        private void onNewDocumentVersionRequested()
        {
            if (NewDocumentVersionRequested == null)
            {
                return;
            }

            var args = new NewDocumentVersionRequestedEventArgs(currentDocument);
            NewDocumentVersionRequested(this, args);
        }

        /// <summary>
        /// Grid cells inherit the row item as their DataContext, so a Border or TextBlock under the
        /// cursor yields that row's version. Any other element under the cursor, or none, gives
        /// null, which disables the Delete menu item.
        /// </summary>
        private VersionBo getVersionUnderMouse()
        {
            var dataObject = Mouse.DirectlyOver as IInputElement;
            if (dataObject is Border)
            {
                return (dataObject as Border).DataContext as VersionBo;
            }

            if (dataObject is TextBlock)
            {
                return (dataObject as TextBlock).DataContext as VersionBo;
            }

            return null;
        }

        //vlastnosti

        private void initProperties()
        {
            // Children and rows are both cleared, so editors and bindings from the previous
            // version or type do not survive.
            detailDokument.gridProperties.Children.Clear();

            detailDokument.gridProperties.RowDefinitions.Clear();

            if (currentDocument.Type == null)
            {
                return;
            }

            var currentRow = 0;
            foreach (PropertyDto tp in currentDocument.Type.Properties)
            {
                detailDokument.gridProperties.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto});
                switch (tp.Type)
                {
                    case PropertyType.Bit:
                        initBitProperty(tp, currentRow);
                        break;
                    case PropertyType.Int:
                        initIntProperty(tp, currentRow);
                        break;
                    case PropertyType.Real:
                        initRealProperty(tp, currentRow);
                        break;
                    case PropertyType.String:
                        initStringProperty(tp, currentRow);
                        break;
                    case PropertyType.Enum:
                        initEnumProperty(tp, currentRow);
                        break;
                    case PropertyType.Date:
                        initDateProperty(tp, currentRow);
                        break;
                    case PropertyType.DateTime:
                        initDateTimeProperty(tp, currentRow);
                        break;
                    case PropertyType.Xml:
                        initXmlProperty(tp, currentRow);
                        break;
                    case PropertyType.Binary:
                        initBinaryProperty(tp, currentRow);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                // The row index also becomes the suffix of each control's Name, so names are
                // unique only within one rebuild.
                currentRow++;
            }
        }

        /// <summary>
        /// Labels are created without a Tag, so bindProperties skips them and binds only the
        /// editors.
        /// </summary>
        private void initPropertyLabel(string text, int rowIndex)
        {
            var lbl = new Label()
            {
                Name = string.Format("lblProperty_{0}", rowIndex),
                Content = text,
                FontWeight = FontWeights.Bold,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Right,
                Style = (Style)Application.Current.Resources["LabelStyleBase"],
                Margin = new Thickness(8, 0, 8, 8),
            };
            lbl.SetValue(Grid.RowProperty, rowIndex);

            detailDokument.gridProperties.Children.Add(lbl);
        }

        /// <summary>
        /// The checkbox Tag holds the property Code; bindProperties uses it to find the version's
        /// value. The checkbox is disabled when the user may not edit the document.
        /// </summary>
        private void initBitProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);

            var chb = new CheckBox()
            {
                Name = string.Format("cbProperty_{0}", rowIndex),
                Tag = dto.Code,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                Style = (Style)Application.Current.Resources["CheckBoxStyleBase"],
                Margin = new Thickness(0, 0, 8, 8),
                IsEnabled = RightsHelper.CanEditDocument(currentDocument)
            };
            chb.SetValue(Grid.RowProperty, rowIndex);
            chb.SetValue(Grid.ColumnProperty, 1);

            detailDokument.gridProperties.Children.Add(chb);
        }

        private void initIntProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);
        }

        /// <summary>
        /// The real-number editor is a right-aligned TextBox. Without edit rights it is made
        /// read-only rather than disabled, so its text can still be selected.
        /// </summary>
        private void initRealProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);

            var tb = new TextBox()
            {
                Name = string.Format("tbProperty_{0}", rowIndex),
                Tag = dto.Code,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                Style = (Style)Application.Current.Resources["TextBoxStyleBase"],
                Margin = new Thickness(0, 0, 8, 8),
                TextAlignment = TextAlignment.Right,
                MinWidth = 80,
                IsReadOnly = !RightsHelper.CanEditDocument(currentDocument)
            };
            tb.SetValue(Grid.RowProperty, rowIndex);
            tb.SetValue(Grid.ColumnProperty, 1);

            detailDokument.gridProperties.Children.Add(tb);
        }

        /// <summary>
        /// Size decides the layout. Size ≤ 80 gives a single-line, left-aligned box at least 160
        /// wide. Size &gt; 80 gives a stretched, wrapping, multi-line box 60 high. No Size gives a
        /// 120-high box with MaxLength 0, which a TextBox treats as no limit. Example: Size 50
        /// gives MinWidth 160 and MaxLength 50; Size 200 gives Height 60 and MaxLength 200.
        /// </summary>
        private void initStringProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);

            bool isShortString = dto.Size != null && dto.Size <= 80;
            var tb = new TextBox()
            {
                Name = string.Format("tbProperty_{0}", rowIndex),
                Tag = dto.Code,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = isShortString ? HorizontalAlignment.Left : HorizontalAlignment.Stretch,
                TextWrapping = isShortString ? TextWrapping.NoWrap : TextWrapping.Wrap,
                AcceptsReturn = !isShortString,
                MaxLength = dto.Size ?? 0,
                Style = (Style)Application.Current.Resources["TextBoxStyleBase"],
                Margin = new Thickness(0, 0, 8, 8),
                IsReadOnly = !RightsHelper.CanEditDocument(currentDocument)
            };

            if (dto.Size != null)
            {
                //Nastav širku
                if (dto.Size <= 80)
                    tb.MinWidth = 160;
                else
                    tb.Height = 60;
            }
            else
                tb.Height = 120;

            tb.SetValue(Grid.RowProperty, rowIndex);
            tb.SetValue(Grid.ColumnProperty, 1);

            detailDokument.gridProperties.Children.Add(tb);
        }

        /// <summary>
        /// Builds a combo from PossibleValues. Splitting on ';' with empty entries removed turns
        /// "A;;B;" into the items A and B. SelectedValuePath "Content" makes the selected value the
        /// item's string, and that string is what bindEnumProperty binds to Value.
        /// </summary>
        private void initEnumProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);

            var cb = new ComboBox()
            {
                Name = string.Format("cmbProperty_{0}", rowIndex),
                Tag = dto.Code,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                Style = (Style) Application.Current.Resources["ComboBoxStyleBase"],
                MinWidth = 80,
                Margin = new Thickness(0, 0, 8, 8),
                DisplayMemberPath = "Content",
                SelectedValuePath = "Content",
                IsEnabled = RightsHelper.CanEditDocument(currentDocument)
            };

            foreach (string possibleValue in dto.PossibleValues.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var cbi = new ComboBoxItem()
                {
                    Content = possibleValue,
                    DataContext = possibleValue
                };
                cb.Items.Add(cbi);
            }

            cb.SetValue(Grid.RowProperty, rowIndex);
            cb.SetValue(Grid.ColumnProperty, 1);

            // The combo is added to the grid before it is measured, which is the order the width
            // calculation below uses.
            detailDokument.gridProperties.Children.Add(cb);

            //max width
            var itemMaxWidth = 0.0d;
            // Measures every item without limits to find the widest. Example: an unconstrained
            // combo width of 30 and a widest item of 50 give a fixed Width of 30 + 50 + 10 = 90.
            foreach (ComboBoxItem item in cb.Items)
            {
                item.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                if (item.DesiredSize.Width > itemMaxWidth)
                    itemMaxWidth = item.DesiredSize.Width;
            }

            cb.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            cb.Width = cb.DesiredSize.Width + itemMaxWidth + 10;
        }

        /// <summary>
        /// Date-only editor, 134 wide and disabled without edit rights. It is bound to the whole
        /// Value in bindDateProperty.
        /// </summary>
        private void initDateProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);

            var dp = new DatePicker()
            {
                Name = string.Format("dpProperty_{0}", rowIndex),
                Tag = dto.Code,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                Style = (Style)Application.Current.Resources["DatePickerStyleBase"],
                Margin = new Thickness(0, 0, 8, 8),
                Width = 134,
                IsEnabled = RightsHelper.CanEditDocument(currentDocument)
            };

            dp.SetValue(Grid.RowProperty, rowIndex);
            dp.SetValue(Grid.ColumnProperty, 1);

            detailDokument.gridProperties.Children.Add(dp);
        }

        /// <summary>
        /// Puts a DatePicker and a TimePicker in the same cell. The TimePicker's left margin of 139
        /// is the date picker's width of 134 plus 5, so it sits just to the right. Both carry the
        /// same Tag, so bindProperties binds this one value twice, to the date part and to the time
        /// part.
        /// </summary>
        private void initDateTimeProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);

            var dp = new DatePicker()
            {
                Name = string.Format("dpProperty_{0}", rowIndex),
                Tag = dto.Code,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(0, 0, 8, 8),
                Width = 134,
                IsEnabled = RightsHelper.CanEditDocument(currentDocument)
            };

            dp.SetValue(Grid.RowProperty, rowIndex);
            dp.SetValue(Grid.ColumnProperty, 1);

            detailDokument.gridProperties.Children.Add(dp);

            var tp = new TimePicker
            {
                Name = string.Format("tpProperty_{0}", rowIndex),
                Tag = dto.Code,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(139, 1, 8, 8),
                MinWidth = 0,
                Width = 85
            };

            // Shows the time in gray when it is exactly midnight and in black otherwise. The new
            // value is round-tripped through ToString and DateTime.Parse, both using the current
            // culture.
            tp.ValueChanged += (sender, args) =>
            {
                var piker = tp;

                if (args.NewValue == null)
                {
                    return;
                }

                DateTime dateTimeValue = DateTime.Parse(args.NewValue.ToString());
                piker.Foreground = (dateTimeValue.TimeOfDay == new TimeSpan(0, 0, 0, 0))
                    ? new SolidColorBrush(Colors.Gray)  //nastaveno na půlnoc, string.empy
                    : new SolidColorBrush(Colors.Black);

            };

            tp.SetValue(Grid.RowProperty, rowIndex);
            tp.SetValue(Grid.ColumnProperty, 1);
            detailDokument.gridProperties.Children.Add(tp);  
        }

        private void initXmlProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);

            throw new NotImplementedException();
        }
        private void initBinaryProperty(PropertyDto dto, int rowIndex)
        {
            initPropertyLabel(dto.Name, rowIndex);

            throw new NotImplementedException();
        }

        /// <summary>
        /// Binds every grid child whose Tag is an int to the selected version's value for that
        /// property code. Single throws if the version has no value for a code shown in the grid,
        /// or has duplicates. The editor kind is chosen by the property's Type from
        /// Helper.GetPropertyByCode, not by the control's own type.
        /// </summary>
        private void bindProperties()
        {
            foreach (var element in detailDokument.gridProperties.Children.OfType<FrameworkElement>())
            {
                if (!(element.Tag is int))
                {
                    continue;
                }
                var propertyCode = (int)element.Tag;

                PropertyValueBoBase propertyValue = currentDocument.SelectedVersion.PropertyValues.Single(pv => pv.PropertyCode == propertyCode);
                PropertyDto type = Helper.GetPropertyByCode(propertyValue.PropertyCode);

                switch (type.Type)
                {
                    case PropertyType.Bit:
                        bindBitProperty(element, propertyValue);
                        break;
                    case PropertyType.Int:
                        bindIntProperty(element, propertyValue);
                        break;
                    case PropertyType.Real:
                        bindRealProperty(element, propertyValue);
                        break;
                    case PropertyType.String:
                        bindStringProperty(element, propertyValue);
                        break;
                    case PropertyType.Enum:
                        bindEnumProperty(element, propertyValue);
                        break;
                    case PropertyType.Date:
                        bindDateProperty(element, propertyValue);
                        break;
                    case PropertyType.DateTime:
                        bindDateTimeProperty(element, propertyValue);
                        break;
                    case PropertyType.Xml:
                        bindXmlProperty(element, propertyValue);
                        break;
                    case PropertyType.Binary:
                        bindBinaryProperty(element, propertyValue);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The control must be a CheckBox and the value a PropertyValueBoBool, otherwise
        /// ArgumentException is thrown. IsChecked is bound two-way to Value.
        /// </summary>
        private static void bindBitProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
            var checkbox = element as CheckBox;
            var value = propertyValue as PropertyValueBoBool;
            if (checkbox == null)
            {
                throw new ArgumentException("FrameworkElement is not of expected Type", "element");
            }

            if (value == null)
            {
                throw new ArgumentException("Property value is not of expected Type", "propertyValue");
            }

            var binding = new Binding("Value")
            {
                Source = value,
                Mode = BindingMode.TwoWay,
            };
            checkbox.SetBinding(CheckBox.IsCheckedProperty, binding);
        }

        private static void bindIntProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
        }

        /// <summary>
        /// The TextBox Text is bound two-way to the decimal Value, so WPF's default conversion
        /// turns text into a number and back.
        /// </summary>
        private static void bindRealProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
            if (!(element is TextBox))
            {
                throw new ArgumentException("FrameworkElement is not of expected Type", "element");
            }
            if (!(propertyValue is PropertyValueBoDecimal))
            {
                throw new ArgumentException("Property value is not of expected Type", "propertyValue");
            }

            var textbox = (TextBox)element;
            var value = (PropertyValueBoDecimal)propertyValue;

            var binding = new Binding("Value")
            {
                Source = value,
                Mode = BindingMode.TwoWay,
            };
            textbox.SetBinding(TextBox.TextProperty, binding);
        }

        /// <summary>
        /// When the value carries its own Size, it overrides the MaxLength that initStringProperty
        /// set from the property definition.
        /// </summary>
        private static void bindStringProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
            if (!(element is TextBox))
            {
                throw new ArgumentException("FrameworkElement is not of expected Type", "element");
            }
            if (!(propertyValue is PropertyValueBoString))
            {
                throw new ArgumentException("Property value is not of expected Type", "propertyValue");
            }

            var textbox = (TextBox)element;
            var value = (PropertyValueBoString)propertyValue;

            var binding = new Binding("Value")
            {
                Source = value,
                Mode = BindingMode.TwoWay,
            };
            textbox.SetBinding(TextBox.TextProperty, binding);
            //nastaveni maxíma znaků
            if (value.Size != null)
            {
                textbox.MaxLength = (int)value.Size;
            }
        }

        /// <summary>
        /// SelectedValue is bound to Value. Because SelectedValuePath is "Content", a stored string
        /// selects the item with that text, and no item is selected if no item's text matches.
        /// </summary>
        private static void bindEnumProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
            if (!(element is ComboBox))
            {
                throw new ArgumentException("FrameworkElement is not of expected Type", "element");
            }
            if (!(propertyValue is PropertyValueBoEnum))
            {
                throw new ArgumentException("Property value is not of expected Type", "propertyValue");
            }

            var combobox = (ComboBox)element;
            var value = (PropertyValueBoEnum)propertyValue;

            var binding = new Binding("Value")
            {
                Source = value,
                Mode = BindingMode.TwoWay,
            };
            combobox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, binding);
        }

        /// <summary>
        /// The DatePicker SelectedDate is bound two-way to the full Value of a
        /// PropertyValueBoDateTime.
        /// </summary>
        private static void bindDateProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
            if (!(element is DatePicker))
            {
                throw new ArgumentException("FrameworkElement is not of expected Type", "element");
            }
            if (!(propertyValue is PropertyValueBoDateTime))
            {
                throw new ArgumentException("Property value is not of expected Type", "propertyValue");
            }

            var datepicker = (DatePicker)element;
            var value = (PropertyValueBoDateTime)propertyValue;

            var binding = new Binding("Value")
            {
                Source = value,
                Mode = BindingMode.TwoWay,
            };
            datepicker.SetBinding(DatePicker.SelectedDateProperty, binding);
        }

        /// <summary>
        /// The DatePicker is bound to DatePart. A TimePicker has its Value bound to TimePart.
        /// </summary>
        private static void bindDateTimeProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
            // The value's type is checked before the element's type, so a wrong value type throws
            // even for a correct control.
            var value = propertyValue as PropertyValueBoDateTime;
            if (value == null)
            {
                throw new ArgumentException("Property value is not of expected Type", "propertyValue");
            }

            var datePicker = element as DatePicker;
            if (datePicker != null)
            {
                var binding = new Binding("DatePart")
                {
                    Source = value,
                    Mode = BindingMode.TwoWay,
                };
                datePicker.SetBinding(DatePicker.SelectedDateProperty, binding);
            }
            else if (element is TimePicker)
            {
                var binding = new Binding("TimePart")
                {
                    Source = value,
                    Mode = BindingMode.TwoWay,
                };
                ((TimePicker)element).SetBinding(TimePicker.ValueProperty, binding);
            }
            else
            {
                throw new ArgumentException("FrameworkElement is not of expected Type", "element");
            }
        }

        /// <summary>
        /// Xml editing raises NotImplementedException when bound.
        /// </summary>
        private static void bindXmlProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Binary editing raises NotImplementedException when bound.
        /// </summary>
        private static void bindBinaryProperty(FrameworkElement element, PropertyValueBoBase propertyValue)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sets enablement for the current document. Everything is read-only without edit rights. A
        /// new document cannot download, message or be favourited. The type combo is editable only
        /// with edit rights and only for a new or untyped document, which matches the oldType rule
        /// in cbTyp_OnSelectionChanged.
        /// </summary>
        private void setEditableProperties()
        {
            bool isEditable;

            if (currentDocument == null)
            {
                isEditable = false;
                detailDokument.but_Dok_Stahnout.IsEnabled = false;
                detailDokument.ctrlZpravy.EnableMessages(false);
            }
            else
            {
                isEditable = RightsHelper.CanEditDocument(currentDocument);
                detailDokument.but_Dok_Stahnout.IsEnabled = currentDocument.State != ObjectState.New;
                detailDokument.ctrlZpravy.EnableMessages(currentDocument.State != ObjectState.New);
                detailDokument.but_Dok_Oblibene.IsEnabled = currentDocument.State != ObjectState.New;
                // Example: an existing document of type "Contract" has this combo disabled even
                // for an editor. An existing document with no type can still have a type assigned.
                detailDokument.cbTyp.IsEnabled = isEditable && (currentDocument.State == ObjectState.New || currentDocument.Type == null);
            }

            detailDokument.tb_Dok_Nazev.IsReadOnly = !isEditable;
            detailDokument.tb_Dok_Popis.IsReadOnly = !isEditable;
            detailDokument.tb_Dok_Verze.IsReadOnly = !isEditable;
            detailDokument.dp_Dok_Platnost.IsEnabled = isEditable;

            detailObsah.tb_Obs_KeyWords.IsReadOnly = !isEditable;
            detailObsah.tb_Obs_PlainText.IsReadOnly = !isEditable;

            // Attribute checkboxes exist only after InitUI; before that, this loop has nothing to
            // update.
            foreach (CheckBox cb in detailObsah.grid_Obs_Atr.Children.OfType<CheckBox>())
            {
                cb.IsEnabled = isEditable;
            }
        }

        /// <summary>
        /// Only a Border directly under the cursor counts as hitting a reference row. Anything else
        /// returns null, which disables Delete.
        /// </summary>
        private LinkBo getReferenceUnderMouse()
        {
            var border = Mouse.DirectlyOver as Border;
            if (border == null)
            {
                return null;
            }

            return border.DataContext as LinkBo;
        }

        /// <summary>
        /// Builds and shows a modeless 420×160 window with two columns and three rows. The date and
        /// GPS captions always appear; their values are added only when present. The date is
        /// formatted with "G", the current culture's short date with long time. The close button
        /// spans both columns in the last row.
        /// </summary>
        private void showExifInfo() 
        {

            var exifInfo = currentDocument.SelectedVersion.ExifInfo;
            if (exifInfo == null)
                return;

            DateTime? dateTaken = currentDocument.SelectedVersion.ExifInfo.DateTaken;
            string gpsValue = currentDocument.SelectedVersion.ExifInfo.GetGpsString();
            

            // The window closes only through its own close button or the title bar; Show does not
            // block the caller.
            var childWindow = new Window
            {
                Title = modulDMS.Resources.DokumentyStrings.strExifInfo_Title,
                Width = 420,
                Height = 160,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
            };

            var exifGrid = new Grid
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(0)
            };

            //definuj layout
            exifGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            exifGrid.ColumnDefinitions.Add(new ColumnDefinition());

            exifGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            exifGrid.RowDefinitions.Add(new RowDefinition());
            exifGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            //definici EXIF
            var lblDateTaken = new Label
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(16, 16, 4, 8),
                Content = modulDMS.Resources.DokumentyStrings.strExifInfo_DateTaken,
                Style = (Style)Application.Current.Resources["LabelStyleBase"]
            };
            exifGrid.Children.Add(lblDateTaken);
            lblDateTaken.SetValue(Grid.RowProperty, 0);
            lblDateTaken.SetValue(Grid.ColumnProperty, 0);

            if (dateTaken != null)
            {
                var lblDateTakenValue = new Label
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(0, 16, 4, 8),
                    Content = dateTaken.Value.ToString("G"),
                    Style = (Style)Application.Current.Resources["LabelStyleBase"]
                };
                exifGrid.Children.Add(lblDateTakenValue);
                lblDateTakenValue.SetValue(Grid.RowProperty, 0);
                lblDateTakenValue.SetValue(Grid.ColumnProperty, 1);
            }

            var lblGps = new Label
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(16, 0, 4, 16),
                Content = modulDMS.Resources.DokumentyStrings.strExifInfo_Gps,
                Style = (Style)Application.Current.Resources["LabelStyleBase"]
            };
            exifGrid.Children.Add(lblGps);
            lblGps.SetValue(Grid.RowProperty, 1);
            lblGps.SetValue(Grid.ColumnProperty, 0);

            if (!String.IsNullOrEmpty(gpsValue))
            {
                var btnGpsValue = new System.Windows.Controls.Button
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(0, 0, 4, 16),
                    Content = gpsValue,
                };
                exifGrid.Children.Add(btnGpsValue);
                btnGpsValue.SetValue(Grid.RowProperty, 1);
                btnGpsValue.SetValue(Grid.ColumnProperty, 1);
            }

            var btnClose = new System.Windows.Controls.Button
            {
                Content = "Zavřít",
                Margin = new Thickness(0, 5, 20, 24),
                HorizontalAlignment = HorizontalAlignment.Right,
                Height = 24,
                Width = 75,
                Style = (Style)Application.Current.Resources["ButtonStyleBase"],
            };
            // The lambda captures childWindow, so each EXIF window's button closes only its own
            // window.
            btnClose.Click += (s0, e0) => childWindow.Close();

            exifGrid.Children.Add(btnClose);
            btnClose.SetValue(Grid.RowProperty, 2);
            btnClose.SetValue(Grid.ColumnSpanProperty, 2);
            btnClose.SetValue(Grid.ColumnProperty, 0);

            childWindow.Content = exifGrid;
            childWindow.Show();
        }

        #endregion PRIVATE METHODS

        #region EVENT HANDLERS

        /// <summary>
        /// A SelectedVersion change rebuilds the property editors and rebinds both properties and
        /// attributes to the new version. A Type change rebuilds and rebinds only the property
        /// editors, because the attribute checkboxes do not depend on the type.
        /// </summary>
        private void currentDocument_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedVersion":
                    //reakce na vybrání znovu stejné/jiné verze
                    initProperties();
                    bindProperties();
                    bindAttributes();
                    break;
                case "Type":
                    //reakce na vybrání jiného typu než je typ aktuální verze
                    initProperties();
                    bindProperties();
                    break;
            }
        }

        /// <summary>
        /// The star button sends only the document; the host decides the new favourite state.
        /// </summary>
        public event SetFavoriteRequestedHandler SetFavoriteRequested;
        /// <summary>
        /// Does nothing when no document is shown or no handler is attached.
        /// </summary>
        private void btnFavorite_OnClick(object sender, RoutedEventArgs e)
        {
            if (currentDocument == null || SetFavoriteRequested == null)
            {
                return;
            }

            var args = new SetFavoriteRequestedEventArgs(currentDocument);
            SetFavoriteRequested(this, args);
        }

        /// <summary>
        /// Signature of the handlers that receive the document whose favourite state is to change.
        /// </summary>
        public delegate void SetFavoriteRequestedHandler(object sender, SetFavoriteRequestedEventArgs args);


        /// <summary>
        /// Download button click; the button is passed on as the element whose DataContext must be
        /// a VersionBo.
        /// </summary>
        private void hbDownloadFile_OnClick(object sender, RoutedEventArgs e)
        {
            clickDownloadFile(sender);
        }

        /// <summary>
        /// Gray at midnight and black otherwise, the same as the time pickers built in
        /// initDateTimeProperty.
        /// </summary>
        private void tpPlatnost_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var piker = (TimePicker)sender;

            if (e.NewValue == null)
            {
                return;
            }

            DateTime dateTimeValue = DateTime.Parse(e.NewValue.ToString());
            
            piker.Foreground = (dateTimeValue.TimeOfDay == new TimeSpan(0, 0, 0, 0))
                ? new SolidColorBrush(Colors.Gray)  //nastaveno na půlnoc, string.empy
                : new SolidColorBrush(Colors.Black);

        }

        /// <summary>
        /// Writes the chosen type to the document only when it had no type on assignment. The
        /// placeholder item assigns null. If Type raises PropertyChanged, the editors are rebuilt.
        /// </summary>
        private void cbTyp_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (oldType != null) //kvůli tomu, aby se neměnil typ při načtení dokumentu, typ lze měnit jen u nového dokumentu
            {
                return;
            }

            if (e.AddedItems.Count == 0)
            {
                return;
            }

            var newItem = e.AddedItems[0] as ComboBoxItem;
            if (newItem == null)
            {
                return;
            }
            currentDocument.Type = newItem.DataContext as TypeDto;
        }


        /// <summary>
        /// Any state of the current version other than Created goes through the save-or-discard
        /// prompt. Otherwise the document switches straight to the picked version by its Code.
        /// </summary>
        private void dgVerze_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            if (!(e.AddedItems[0] is VersionBo))
            {
                return;
            }

            var selectedVersion = e.AddedItems[0] as VersionBo;
            if (currentDocument.SelectedVersion.State != ObjectState.Created) //pokud existuje neuložená verze
            {
                trySaveDocument(selectedVersion);
            }
            else
            {
                currentDocument.SetSelectedVersion(selectedVersion.Code); //info kontrola pri kliku na zaskrtavaci box
            }
        }

        /// <summary>
        /// Marks the right-button press as handled; the context menu itself is opened on button up.
        /// </summary>
        private void dgVerze_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            //MOUSE buttonů je více a pokud je event handled==true, neproběhne defaultní chování DataGridu a nepodbarví se klknuta verze
            //musíme zachytit pouze pravé tlačítko myši
            //UserControl se defaultně nastavuje Handled==true
            e.Handled = true;
        }

        /// <summary>
        /// Builds the version context menu on each right-button release. The version under the
        /// cursor is captured when the menu opens, not when an item is clicked. New version needs
        /// edit rights. Delete also needs a version under the cursor that is not the actual one.
        /// </summary>
        private void dgVerze_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            VersionBo version = getVersionUnderMouse();

            var ctxMenu = new ContextMenu();
            var btnNovaVerze = new MenuItem
            {
                Header = modulDMS.Resources.DokumentyStrings.strMenu_NewDocumentVersion,
                IsEnabled = RightsHelper.CanEditDocument(currentDocument)
            };
            btnNovaVerze.Click += (o, args) => onNewDocumentVersionRequested();
            ctxMenu.Items.Add(btnNovaVerze);

            var btnVerzeDelete = new MenuItem
            {
                Header = modulDMS.Resources.DokumentyStrings.strMenu_DocumentVersionDelete,
                IsEnabled = RightsHelper.CanEditDocument(currentDocument) && version != null && !version.IsActual
            };
            btnVerzeDelete.Click += (o, args) =>
            {
                // Checked again here because the captured version can change state between opening
                // the menu and clicking.
                if (version == null || version.IsActual)
                {
                    return;
                }
                var showMessageBoxResult = MessageBox.Show(string.Format(modulDMS.Resources.DokumentyStrings.strDocumentVersion_ConfirmDelete, version.Version), "Aspe", MessageBoxButton.YesNo);
                if (showMessageBoxResult == MessageBoxResult.No)
                {
                    return;
                }

                // The version is only marked deleted, then a save without a target version is
                // requested from the host.
                version.SetDeleted();
                onSaveDocumentRequested(null);
            };
            ctxMenu.Items.Add(btnVerzeDelete);

            showMenu(ctxMenu);
        }


        /// <summary>
        /// Marks the right-button press as handled; the reference menu is opened on button up.
        /// </summary>
        private void dgReference_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            //MENU
            //MOUSE buttonů je více a pokud je event handled==true, neproběhne defaultní chování DataGridu a nepodbarví se klknuta verze
            //musíme zachytit pouze pravé tlačítko myši
            //UserControl se defaultně nastavuje Handled==true
            e.Handled = true;
        }

        //reference
        private void dgReference_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            LinkBo link = getReferenceUnderMouse();

            var ctxMenu = new ContextMenu();
            var btnDelReference = new MenuItem
            {
                Header = modulDMS.Resources.DokumentyStrings.strMenu_DeleteReference,
                IsEnabled = RightsHelper.CanEditDocument(currentDocument) && link != null
            };
            btnDelReference.Click += (o, args) =>
            {
                var showMessageBoxResult = MessageBox.Show(modulDMS.Resources.DokumentyStrings.strReference_ConfirmDelete,
                    "Aspe",
                    MessageBoxButton.YesNo);
                if (MessageBoxResult.No.Equals(showMessageBoxResult))
                {
                    return;
                }

                currentDocument.RemoveLink(link);
                detailRefernce.refreshReferenceBinding();
            };

            ctxMenu.Items.Add(btnDelReference);

            showMenu(ctxMenu);
        }

        /// <summary>
        /// Opens the EXIF window only when the selected version has EXIF data. showExifInfo checks
        /// the same condition itself.
        /// </summary>
        private void hbZdroj_OnClick(object sender, RoutedEventArgs e)
        {
            if (currentDocument.SelectedVersion.ExifInfo != null)
                showExifInfo();
        }

        #endregion EVENT HANDLERS


    }
}
