/*
 * Collects VINs typed one per line and exposes them as a list once the dialog is saved. Save
 * splits the text box on the platform newline, drops blank or whitespace-only entries, stores the
 * result in VinList and closes with a true result. CloseWindow closes with false and leaves
 * VinList unchanged, so callers should read VinList only after a true result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Document;
using Dispatch.Services;
using Dispatch.Static;

namespace Dispatch.ViewModels.VehicleProcessing;

public class AddVinsViewModel : Screen
{
    private List<string> _vinList;
    public List<string> VinList
    {
        get => _vinList;
        set
        {
            if (Equals(_vinList, value)) return;
            _vinList = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(VinList)));
        }
    }
    private string _vinTextBox;
    public string VinTextBox
    {
        get => _vinTextBox;
        set
        {
            if (string.Equals(_vinTextBox, value, StringComparison.Ordinal)) return;
            _vinTextBox = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(VinTextBox)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync(false);
    }
    public async Task Save()
    {
        // Null text becomes one empty entry that the filter removes, leaving VinList empty.
        // Entries are not trimmed, so "A\r\n\r\nB" on Windows gives "A", "", "B" and then keeps
        // "A" and "B".
        var vins = new List<string>((VinTextBox ?? string.Empty).Split(Environment.NewLine, StringSplitOptions.None));
        VinList = vins.Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
        await TryCloseAsync(true);
    }
}
