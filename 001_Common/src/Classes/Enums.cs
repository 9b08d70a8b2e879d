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
    Age,
    FollowUpCallsList,
    Notification,
    PhoneNumber,
    VisitorAddress,
    VisitorCall,
    VisitorPhone,
    VisitorVehicle
}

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
    Add,
    CallAdded,
    CallEdited,
    Create,
    DataModified,
    Edit,
    Reset,
    SendEmail,
    Update,
    VehiclesSaved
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
