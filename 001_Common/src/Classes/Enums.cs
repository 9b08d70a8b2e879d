namespace Common.Classes;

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
    Dnt,
    Document,
    ELocate,
    EmailAddress,
    ExtendedStay,
    Form,
    Help,
    Images,
    Individual,
    Invoice,
    Location,
    Message,
    OnHold,
    OnProperty,
    ParkRule,
    PendingAccount,
    Phone,
    PoliceDept,
    ProcessingDialog,
    PropertyManagement,
    RecurringTask,
    Request,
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
    VisitorVehiclesViewModel
}

public enum ActionType
{
    AddImages,
    Archive,
    Clear,
    Close,
    Copy,
    Delete,
    DeletePics,
    Email,
    Filter,
    Kill,
    Load,
    Message,
    New,
    NewAnnouncement,
    Refresh,
    RefreshItem,
    SaveAndClose,
    Select,
    SendEmail,
    Unfilter,
    Updated
}

public enum ScheduleEmployeeType { Dispatcher, Driver }

public enum ScheduleEventType { Shift, TimeOff, All }

public enum SecondaryActionType
{
    None,
    CreateTow,
    CreateBoot
}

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

public enum TowSearchType { All, Held, Released, NoCharge }
