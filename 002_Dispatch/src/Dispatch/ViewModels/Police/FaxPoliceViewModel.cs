/*
 * Dialog that picks which of a police department's fax numbers to use: Send stores the choice in
 * FaxNumberToUse and closes with true, while Cancel closes with false and leaves it unset.
 */
using Caliburn.Micro;
using Common.DTOs.Police;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Police;

public class FaxPoliceViewModel : Screen
{
    private string _faxNumberToUse;
    private PoliceDepartmentNameDto _policeDepartment;
    private bool _usePrimary = true;

    public FaxPoliceViewModel(PoliceDepartmentNameDto policeDepartment)
    {
        PoliceDepartment = policeDepartment;
    }

    /// <summary>
    /// The primary/alternate choice only matters when an alternate fax exists; a null department or
    /// a blank alternate gives false.
    /// </summary>
    public bool FaxNumbersVisible => !string.IsNullOrWhiteSpace(PoliceDepartment?.AlternateFax);

    public string FaxNumberToUse
    {
        get { return _faxNumberToUse; }
        set
        {
            if (string.Equals(_faxNumberToUse, value)) return;
            _faxNumberToUse = value;
            NotifyOfPropertyChange(() => FaxNumberToUse);
        }
    }

    public PoliceDepartmentNameDto PoliceDepartment
    {
        get { return _policeDepartment; }
        set
        {
            if (Equals(_policeDepartment, value)) return;
            _policeDepartment = value;
            // FaxNumbersVisible is derived from the department, so its binding must be refreshed
            // whenever the department changes.
            NotifyOfPropertyChange(() => FaxNumbersVisible);
            NotifyOfPropertyChange(() => PoliceDepartment);
        }
    }

    public bool UsePrimary
    {
        get { return _usePrimary; }
        set
        {
            if (_usePrimary == value) return;
            _usePrimary = value;
            NotifyOfPropertyChange(() => UsePrimary);
        }
    }

    public async Task Cancel()
    {
        await TryCloseAsync(false);
    }

    public async Task Send()
    {
        if (!FaxNumbersVisible)
        {
            FaxNumberToUse = PoliceDepartment.DeptFax;
        }
        else
        {
            // UsePrimary defaults to true, so without user input the primary DeptFax is chosen.
            FaxNumberToUse = UsePrimary ? PoliceDepartment?.DeptFax : PoliceDepartment?.AlternateFax;
        }
        await TryCloseAsync(true);
    }
}
