/*
 * Shared enums for entity kinds, action kinds, schedule filters, tow request states and tow search
 * filters. No member has an explicit value, so each takes its position counting from zero.
 * Inserting, removing or reordering a member shifts the integer of every member after it, which
 * changes what any stored or transmitted integer means.
 */
namespace Common.Classes;

/// <summary>
/// Example: VisitorVehiclesViewModel is 52 and Invoice, the first of the appended members, is 53; a
/// member added before Invoice would renumber every appended member.
/// </summary>
public enum Entity
{
    Account,
    AccountClear,
    AccountNote,
    AccountUpdate,
    AccountWarning,
    Address,
    AuthorizedCaller,
    BannedVehicle,
    CalendarEvent,
    Call,
    ChangeLog,
    Checklist,
    DefaultValue,
    DeletedRecord,
    DoNotTow,
    Document,
    ELocate,
    EmailAddress,
    ExtendedStay,
    Form,
    Help,
    Images,
    Individual,
    Location,
    OnHold,
    OnProperty,
    ParkRule,
    PendingAccount,
    Phone,
    PoliceDept,
    ProcessingDialog,
    PropertyManagement,
    RecurringTask,
    Resident,
    ResidentDetail,
    Sign,
    Sticker,
    Tow,
    TowNote,
    TowOnSight,
    TowRequest,
    TowRequestNote,
    TowTruck,
    TowYard,
    Updater,
    User,
    Vehicle,
    VehicleBuyer,
    VehicleMake,
    VehicleModel,
    VehicleOwnerViewModel,
    VehicleProcessing,
    VisitorList,
    VisitorVehiclesViewModel,

    // Used by the client's own screens (appended: the values above are the server's)
    Invoice,
    Message,
    Request,
    Dispatch,
    ManagementCompanyFilter,
    SentForm,
    VisitorAddress,
    Age,
    FollowUpCallsList,
    Notification,
    PhoneNumber,
    VisitorCall,
    VisitorPhone,
    VisitorVehicle,
    SystemProperty,
    TowForm,
    ImpoundLot,
    PropMgmtMoveOutReport,
    PropertyDetail,
    Visitor,
    EquipmentTow
}

/// <summary>
/// AddImages is 0 and Updated is 15, so Archive, the first appended member, is 16.
/// </summary>
public enum ActionType
{
    AddImages,
    Clear,
    Close,
    Copy,
    Delete,
    DeletePics,
    Email,
    Filter,
    Kill,
    Message,
    New,
    Refresh,
    RefreshItem,
    Select,
    Unfilter,
    Updated,

    // Used by the client's own screens (appended: the values above are the server's)
    Archive,
    Load,
    SaveAndClose,
    SendEmail,
    Add,
    Added,
    Change,
    FromProperty,
    LoadAccountsClear,
    LoadNew,
    Modified,
    Save,
    Search,
    ShowAll,
    Edit,
    Update,
    RefreshHelp,
    NewItem,
    Create,
    RefreshList,
    CallAdded,
    CallEdited,
    DataModified,
    Reset,
    VehiclesSaved,
    Complete,
    RetrieveSearchTerm
}

/// <summary>
/// Dispatcher is 0 and Driver is 1.
/// </summary>
public enum ScheduleEmployeeType { Dispatcher, Driver }

/// <summary>
/// All sits beside the two concrete kinds, Shift and TimeOff, as a third value.
/// </summary>
public enum ScheduleEventType { Shift, TimeOff, All }

/// <summary>
/// None is 0, so it is also the default of an unset non-nullable field of this type.
/// </summary>
public enum SecondaryActionType
{
    None,
    CreateTow,
    CreateBoot
}

/// <summary>
/// Unassigned is 0 and so is the default of an unset TowRequestStatus field.
/// </summary>
public enum TowRequestStatus
{
    Unassigned,
    Assigned,
    Stickered,
    StickerExpired,
    Cancelled,
    GOA,
    Moved,
    Towed,
    Booted,
    NotInViolation
}

/// <summary>
/// All is 0, the default value.
/// </summary>
public enum TowSearchType { All, Held, Released, NoCharge }
