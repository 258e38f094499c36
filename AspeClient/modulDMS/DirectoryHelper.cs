using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Forms.Integration;
using Aldemex.Dms.BusinessLayer;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.BusinessLayer.Classes;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using AspeClient.modulDMS.Akce;
using AspeClient.modulDMS.Resources;

namespace AspeClient.modulDMS
{
    /// <summary>
    /// Event args for directory save events
    /// </summary>
    public class DirectorySavedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets a value indicating whether event was triggered
        /// </summary>
        public bool Triggered { get; private set; }
        /// <summary>
        /// Gets a value indicating whether event was cancelled
        /// </summary>
        public bool Cancelled { get; private set; }

        /// <summary>
        /// Gets an id of the saved directory
        /// </summary>
        public int Code { get; private set; }

        /// <summary>
        /// Gets the kind of directory save
        /// </summary>
        public DirectorySaveType SaveType { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectorySavedEventArgs"/> class.
        /// </summary>
        /// <param name="triggered">Is event triggered</param>
        /// <param name="cancelled">Is event cancelled</param>
        /// <param name="code">Saved directory code</param>
        /// <param name="saveType">The kind of directory save</param>
        public DirectorySavedEventArgs(bool triggered, bool cancelled, int code, DirectorySaveType saveType)
        {
            // Triggered is true when a save request reached the service; Cancelled is true when
            // the service rejected it as a duplicate or an error.
            this.Triggered = triggered;
            this.Cancelled = cancelled;
            this.Code = code;
            this.SaveType = saveType;
        }
    }

    /// <summary>
    /// Pomocná tøída pro setøídìní logiky spojené pøi práci s adresáøi
    /// </summary>
    public class DirectoryHelper
    {
        #region delegate
        /// <summary>
        /// Delegát pro událostní metodu uložení adresáøe
        /// </summary>
        /// <param name="sender">Odkaz na objekt</param>
        /// <param name="e">Obsahuje code uloženého adresáøe</param>
        public delegate void DirectorySavedEventHandler(object sender, DirectorySavedEventArgs e);
        #endregion

        #region fields
        /// <summary>
        /// Uživatel, na kterého je navázána logika DMS (jeho práva)
        /// </summary>
        private readonly UserDto workingUser;

        /// <summary>
        /// Dispetþer grafického prostøedí WPF (wait cursor)
        /// </summary>
        private readonly Dispatcher dispatcher;
        #endregion

        #region events
        /// <summary>
        /// Událost, která se spustí po uložení adresáøe
        /// </summary>
        public event DirectorySavedEventHandler DirectorySaved;
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryHelper"/> class.
        /// </summary>
        /// <param name="user">Pøihlášený uživatel</param>
        /// <param name="controlDispatcher">Dispetþer grafického prostøedí WPF (wait cursor)</param>
        public DirectoryHelper(UserDto user, Dispatcher controlDispatcher)
        {
            // The user's rights are applied to every directory object this helper builds, so a
            // null user is refused at once.
            if (user == null)
                throw new ArgumentNullException("user");

            this.workingUser = user;
            // The dispatcher is not checked here, but editDirectory uses it to set focus, so a
            // null dispatcher fails only when that dialog opens.
            this.dispatcher = controlDispatcher;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Metoda zakládající nový adresáø
        /// </summary>
        /// <param name="parentDirectory">Nadøízený adresáø</param>
        public void NewDirectory(DirectoryRowDto parentDirectory)
        {
            if (!RightsHelper.CanInsertDirectory(parentDirectory))
                return;

            // Code 0 stands for the root, so a new directory under it gets a null parent code.
            var directory = DirectoryBo.CreateNew(parentDirectory.Code != 0 ? (int?)parentDirectory.Code : null, this.workingUser);
            this.editDirectory(directory);
        }

        /// <summary>
        /// Metoda pøejmenování adresáøe
        /// </summary>
        /// <param name="directory">Aktuální adresáø pro pøejmenování</param>
        public void RenameDirectory(DirectoryRowDto directory)
        {
            if (!RightsHelper.CanRenameDirectory(directory))
                return;

            // If the detail cannot be loaded, the rename stops quietly without raising
            // DirectorySaved.
            var directoryDto = CommunicationsContainer.DirectoryDet(directory.Code);
            if (directoryDto == null)
                return;

            var directoryBo = DirectoryBo.CreateFromDto(directoryDto, this.workingUser);
            this.editDirectory(directoryBo);
        }

        /// <summary>
        /// Metoda pro pøesun adresáøe
        /// </summary>
        /// <param name="directory">Adresar, ktery se presouva</param>
        /// <param name="parentDirectory">Cílový adresáø pro pøesunutí</param>
        public void MoveDirectory(DirectoryRowDto directory, DirectoryRowDto parentDirectory)
        {
            // nelze pøesunout do téhož (aspi), ani do sebe sama
            if (directory.ParentCode == parentDirectory.Code || directory.Code == parentDirectory.Code)
                return;

            // mùže uživatel pøesunout zdrojový adresáø
            if (!RightsHelper.CanCutDirectory(directory))
                return;

            // a vkládat do cílového?
            if (!RightsHelper.CanPasteDirectory(parentDirectory))
                return;

            var directoryDto = CommunicationsContainer.DirectoryDet(directory.Code);
            if (directoryDto == null)
                return;

            var directoryBo = DirectoryBo.CreateFromDto(directoryDto, this.workingUser);
            // The same rule as for a new directory: moving under code 0 leaves a null parent.
            directoryBo.ParentCode = parentDirectory.Code != 0 ? (int?)parentDirectory.Code : null;
            // No dialog is passed because a move has no window to close after the save.
            this.saveDirectory(directoryBo, null, DirectorySaveType.Move);
        }

        /// <summary>
        /// Metoda pro vymazání adresáøù
        /// </summary>
        /// <param name="directory">Adresáø který se smaže</param>
        public void DeleteDirectory(DirectoryRowDto directory)
        {
            if (!RightsHelper.CanDeleteDirectory(directory))
                return;

            // Answering No still raises DirectorySaved, with triggered and cancelled both false.
            if (MessageBox.Show("Opravdu chcete dokument odstranit?", "Aspe", MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                this.onDirectorySaved(false, false, directory.Code, DirectorySaveType.Delete);
                return;
            }

            // The content is read again from the service rather than taken from the row, so the
            // emptiness check uses the server's current state.
            var contentDto = CommunicationsContainer.DirectoryContentGet(directory.Code);
            if (contentDto == null)
                return;

            // Only an empty directory can be deleted; any subdirectory or document stops the
            // delete.
            if (contentDto.Directories.Count > 0 || contentDto.Documents.Count > 0)
            {
                MessageBox.Show("Adresář nemůže být odstraněn, protože není prázdný!", "Aspe", MessageBoxButton.OK);
                return;
            }

            this.deleteDirectoryFinish(directory.Code);
        }

        /// <summary>
        /// Metoda pro editaci prav adresáøe
        /// </summary>
        /// <param name="directory">Aktuální adresáø pro editaci prav</param>
        public void EditDirectoryRights(DirectoryRowDto directory)
        {
            if (!RightsHelper.CanEditDirectoryProperties(directory))
                return;

            // Code 0 is sent as null, as with the root elsewhere in this class.
            var directoryDto = CommunicationsContainer.DirectoryDet(directory.Code != 0 ? new int?(directory.Code) : null);
            if (directoryDto == null)
                return;

            var directoryBo = DirectoryBo.CreateFromDto(directoryDto, this.workingUser);
            this.editDirectoryRights(directoryBo);
        }
        #endregion

        /// <summary>
        /// Metoda, ktera oznaci dany adresar (<c>directoryCode</c>) jako smazany a ulozi ho
        /// </summary>
        /// <param name="directoryCode">primární klíè v tabulce adresáøù</param>
        private void deleteDirectoryFinish(int directoryCode)
        {
            var directoryDto = CommunicationsContainer.DirectoryDet(directoryCode);
            if (directoryDto == null)
                return;

            var directory = DirectoryBo.CreateFromDto(directoryDto, this.workingUser);
            // The delete is done by saving a directory marked as deleted, not by a separate remove
            // call.
            directory.SetDeleted();
            this.saveDirectory(directory, null, DirectorySaveType.Delete);
        }

        #region properties rights

        /// <summary>
        /// Metoda, která otevøe okno pro zmìnu (<c>directory</c>) informací o adresáøi
        /// </summary>
        /// <param name="directory">Objekt DirectoryBo, který editujeme</param>
        private void editDirectory(DirectoryBo directory)
        {
            if (directory == null)
                return;

            // The title shows whether the directory is being created or edited, based on its
            // ObjectState.
            var childWindow = new NovyAdresar { Title = directory.State == ObjectState.New ? "Nový adresář" : "Úprava adresáře" };
            childWindow.btnStorno.Click += (s, e) => childWindow.Close();
            childWindow.btnOK.Click += (s, e) =>
            {
                var newName = childWindow.tbx_NameDir.Text.Trim();
                // The name is trimmed first, so a name made only of spaces is also refused, and
                // the dialog stays open.
                if (newName == string.Empty)
                {
                    MessageBox.Show("Název adresáře nemůže být prázdný", "Aspe", MessageBoxButton.OK);
                    return;
                }

                // An unchanged name closes nothing and saves nothing; the dialog stays open and no
                // event is raised.
                if (directory.Name != null && directory.Name.Equals(newName))
                    return;

                directory.Name = newName;
                this.saveDirectory(directory, childWindow, directory.State == ObjectState.New ? DirectorySaveType.New : DirectorySaveType.Properties);
            };

            // Without this, a WPF window shown modelessly from a Windows Forms host would not get
            // keyboard input such as text typing.
            ElementHost.EnableModelessKeyboardInterop(childWindow);
            childWindow.Show();
            // Focus is set through the dispatcher so that it is applied after Show has finished
            // laying out the window.
            this.dispatcher.BeginInvoke(new Action(() => childWindow.tbx_NameDir.Focus()));
        }

        /// <summary>
        /// Metoda, která pøes CommunikationsContainer volá metodu serveru pro ulození informací objektu nového nebo editovaného daného adresáøe (<c>directory</c>)
        /// </summary>
        /// <param name="directory">Objekt DirectoryBo informací o adresáøi, který pøedáme na serverovou èást</param>
        /// <param name="childWindow">Objekt dialogu editujeme informace o adresáøi</param>
        /// <param name="saveType">type of save</param>
        private void saveDirectory(DirectoryBo directory, Window childWindow, DirectorySaveType saveType)
        {
            // An unchanged directory is not sent to the service, and the event reports that
            // nothing was triggered.
            if (!directory.GetIsChanged())
            {
                this.onDirectorySaved(false, false, directory.Code, saveType);
                return;
            }

            // ovìøení dat adresáøe
            bool isValid = directory.Validate();
            if (isValid)
            {
                this.saveDirectoryData(directory, childWindow, saveType);
            }
            else
            {
                // On validation failure the dialog stays open so that the user can correct the
                // name.
                MessageBox.Show(directory.GetErrorsString(), DokumentyStrings.strDirectory_CheckData, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Metoda, která na základì výstupního parametru metody <c>saveDirectory</c> zpracovává reakci na uložení informací o adresáøi (nový nebo již existující)
        /// </summary>
        /// <param name="directory">Objekt DirectoryBo informací o adresáøi, který je pøedaný z volající metody <c>saveDirectory</c></param>
        /// <param name="childWindow">Objekt dialogu editujeme informace o adresáøi</param>
        /// <param name="saveType">The kind of directory save</param>
        private void saveDirectoryData(DirectoryBo directory, Window childWindow, DirectorySaveType saveType)
        {
            var resultKodZpravyDto = CommunicationsContainer.DirectorySave(directory.GetDto());

            // Result values other than these three raise no event and leave the dialog open.
            switch (resultKodZpravyDto.Result)
            {
                case SaveResult.Ok:
                    // The dialog closes only on success; on a duplicate or an error it stays open
                    // to be edited again.
                    if (childWindow != null)
                        childWindow.Close();
                    this.onDirectorySaved(true, false, resultKodZpravyDto.Code, saveType);
                    break;
                case SaveResult.Duplicate:
                    savingDuplicateDirectory(directory);
                    this.onDirectorySaved(true, true, resultKodZpravyDto.Code, saveType);
                    break;
                case SaveResult.SaveError:
                    errorSavingDirectory(directory);
                    this.onDirectorySaved(true, true, resultKodZpravyDto.Code, saveType);
                    break;
            }

            return;
        }

        /// <summary>
        /// Metoda chyby pøi ukládání adresare na serverové èásti (<c>directory</c>)
        /// </summary>
        /// <param name="directory">Objekt DirectoryBo informací o adresáøi, který pøipravujeme na ulození na serverové èásti</param>
        private static void errorSavingDirectory(DirectoryBo directory)
        {
            MessageBox.Show(string.Format("Při ukládání adresáře {0} došlo k chybě.{1}Adresář nebyl uložen.", directory.Name, Environment.NewLine), "Chyba ukládání adresáře", MessageBoxButton.OK);
        }

        /// <summary>
        /// Metoda duplicitního názvy (<c>directory</c>)
        /// </summary>
        /// <param name="directory">Objekt DirectoryBo informací o adresáøi, který pøipravujeme na ulození na serverové èásti</param>
        private static void savingDuplicateDirectory(DirectoryBo directory)
        {
            MessageBox.Show(string.Format("Adresáře s názvem {0} již v této složce existuje.{1}Adresář nebyl uložen.", directory.Name, Environment.NewLine), "Chyba ukládání adresáře", MessageBoxButton.OK);
        }

        /// <summary>
        /// Metoda, ktera otevre okno pro editaci prav adresare a po jeho zavreni zmeny ulozi
        /// </summary>
        /// <param name="directory">Objekt DirectoryBo informací o adresáøi, který pøedaný z volající metody <c>EditDirectoryRights</c></param>
        private void editDirectoryRights(DirectoryBo directory)
        {
            // The rights window saves nothing itself; the save is done here once the window has
            // closed.
            var ucVlastnosti = new VlastnostiAdresare(directory);
            ucVlastnosti.ParentWindow.Closed += (s, e) =>
            {
                // Closing the window without confirming it, or with nothing changed, still raises
                // DirectorySaved as not triggered.
                if (ucVlastnosti.getDialogResult)
                {
                    if (ucVlastnosti.Directory.GetIsChanged())
                        this.saveDirectory(ucVlastnosti.Directory, null, DirectorySaveType.Rights);
                    else
                        this.onDirectorySaved(false, false, directory.Code, DirectorySaveType.Rights);
                    return;
                }

                this.onDirectorySaved(false, false, directory.Code, DirectorySaveType.Rights);
            };

            ucVlastnosti.showWindow();
        }
        #endregion

        #region save events
        /// <summary>
        /// Event triggered after directory save so that the consumer
        /// such as DeskManager could (for example) refresh the current directory
        /// </summary>
        /// <param name="triggered">Is the event triggered</param>
        /// <param name="cancelled">Is the event cancelled</param>
        /// <param name="directoryCode">Code of save directory</param>
        /// <param name="saveType">The kind of directory save</param>
        private void onDirectorySaved(bool triggered, bool cancelled, int directoryCode, DirectorySaveType saveType)
        {
            // Subscribers are optional; with none attached, the save outcome is simply dropped.
            if (this.DirectorySaved == null)
                return;

            DirectorySavedEventArgs args = new DirectorySavedEventArgs(triggered, cancelled, directoryCode, saveType);
            this.DirectorySaved(this, args);
        }

        #endregion
    }
}
