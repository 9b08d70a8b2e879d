/*
 * Composes a message for selected sites and publishes it as a ClientEvent through the event
 * aggregator. Three checkboxes map to site ids 1, 2 and 3. They are preset from
 * AppState.SelectedLocations in the constructor and turned into the _locations list when Send
 * runs. A message starting with '#' is first tried as a command: "#KILL ALL" publishes a Kill
 * event instead of a message. A '#' message without a KILL command word is sent as plain text with
 * the '#' removed. The window closes after either path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Static;

namespace Dispatch.ViewModels.Manager;

/// <summary>
/// SendMessageViewModel
/// </summary>
public  class SendMessageViewModel : Screen
{
    #region Props

    /// <summary>
    /// Caliburn.Micro treats this as the guard for Send, so Send is enabled only with non-blank
    /// text and at least one site ticked. Each setter below raises a change notice for CanSend so
    /// the guard is re-read.
    /// </summary>
    public bool CanSend => !string.IsNullOrWhiteSpace(Message) && (LynwoodChecked || RockfordChecked || RollingMeadowsChecked);

    public bool LynwoodChecked
    {
        get => _lynwoodChecked;
        set
        {
            if (_lynwoodChecked == value) return;
            _lynwoodChecked = value;
            NotifyOfPropertyChange(() => CanSend);
            NotifyOfPropertyChange(() => LynwoodChecked);
        }
    }

    public string Message
    {
        get => _message;
        set
        {
            if (string.Equals(_message, value, StringComparison.Ordinal)) return;
            _message = value;
            NotifyOfPropertyChange(() => CanSend);
            NotifyOfPropertyChange(() => Message);
        }
    }

    public bool RockfordChecked
    {
        get => _rockfordChecked;
        set
        {
            if (_rockfordChecked == value) return;
            _rockfordChecked = value;
            NotifyOfPropertyChange(() => CanSend);
            NotifyOfPropertyChange(() => RockfordChecked);
        }
    }

    public bool RollingMeadowsChecked
    {
        get => _rollingMeadowsChecked;
        set
        {
            if (_rollingMeadowsChecked == value) return;
            _rollingMeadowsChecked = value;
            NotifyOfPropertyChange(() => CanSend);
            NotifyOfPropertyChange(() => RollingMeadowsChecked);
        }
    }

    #endregion

    #region Fields

    private readonly IEventAggregator _eventAggregator;

    private bool _lynwoodChecked;
    private string _message;
    private bool _rockfordChecked;
    private bool _rollingMeadowsChecked;

    // list of sites to be sent events/cmds
    private List<int> _locations = new List<int>();
    
    #endregion

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="eventAggregator"></param>
    public SendMessageViewModel(IEventAggregator eventAggregator)
    {
        _eventAggregator = eventAggregator;
        
        SetCheckboxesChecked();
    }

    /// <summary>
    /// CloseWindow
    /// </summary>
    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    /// <summary>
    /// Raise Send Method Event
    /// </summary>
    public async Task Send()
    {
        // The list is built from the checkboxes at send time, so ticks changed after the
        // constructor ran are honoured.
        SetLocations();
            
        // only cmds we support are KILL, nothing else for now
        if (Message[0] == '#' && await SendCommand())
        {
            await TryCloseAsync();
            return;
        }

        await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
        {
            Action = ActionType.Message, Message = Message, Locations = _locations 
        });
        await TryCloseAsync();
    }

    /// <summary>
    /// Publishes a kill event for all sites
    /// </summary>
    /// <param name="args"></param>
    private async Task ExecuteKill(string[] args)
    {
        // kill all sites
        if (args.Length == 1 && args[0] == "ALL")
        {
            // The Kill event carries "ALL" as its message and targets the sites currently ticked
            // in _locations.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
            {
                Action = ActionType.Kill, Message = "ALL", Locations = _locations 
            });
        }
    }
    
    /// <summary>
    /// SendCommand
    /// </summary>
    private async Task<bool> SendCommand()
    {
        // strip the prefix
        Message = Message.Substring(1, Message.Length - 1);
        // The stripped text is written back to Message, so any fallback send omits the '#'. Trace:
        // "#KILL ALL" becomes "KILL ALL" and splits into ["KILL", "ALL"]. "#hello" becomes
        // "hello", a single part, so false is returned and "hello" is sent as a message.
        var args = Message.Split(' ');

        // not real enough of cmd
        if (args.Length < 2) return false;

        // check if real cmd, else just send the message as is
        if (args[0] == "KILL")
        {
            // args[1..] drops the command word, so ExecuteKill receives ["ALL"] for "#KILL ALL".
            await ExecuteKill(args[1..]);
            // True is returned for any KILL, so Send closes without publishing a message even when
            // ExecuteKill found no lone ALL argument and published nothing.
            return true;
        }

        return false;
    }
    
    private void SetCheckboxesChecked()
    {
        // set which sites should see announcement preselected
        RollingMeadowsChecked = AppState.SelectedLocations.Contains(1);
        // Ids 1, 2 and 3 here must match the ids added for the same checkboxes in SetLocations.
        LynwoodChecked = AppState.SelectedLocations.Contains(2);
        RockfordChecked = AppState.SelectedLocations.Contains(3);
    }

    private void SetLocations()
    {
        // Clearing first keeps ids from accumulating if Send runs more than once on this instance.
        _locations.Clear();
        
        if (RollingMeadowsChecked) _locations.Add(1);
        if (LynwoodChecked) _locations.Add(2);
        if (RockfordChecked) _locations.Add(3);
    }
}
