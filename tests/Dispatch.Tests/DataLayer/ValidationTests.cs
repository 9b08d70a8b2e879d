/*
 * Runs the app's FluentValidation validators on models and compares the error messages they
 * return. Where a whole list is expected, both its order and its length matter.
 */
using Common.DTOs.Account;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Models.User;
using Dispatch.Validation;

namespace Dispatch.Tests.DataLayer;

public class ValidationTests
{
    /// <summary>
    /// Collects the messages in the order the validator reports them.
    /// </summary>
    private static List<string> Errors<T>(FluentValidation.AbstractValidator<T> validator, T model) =>
        validator.Validate(model).Errors.Select(e => e.ErrorMessage).ToList();

    [Fact]
    public void Tow_VinStopsAtItsFirstFailure_AndGvwrIsNeededOnlyForHeavyVehicles()
    {
        // An empty VIN reports only "VIN required", because the VIN rules stop at their first
        // failure. Weight id 1 needs no GVWR.
        var tow = new TowDetailModel { Vin = "", VehicleWeight = new VehicleWeightModel { VehicleWeightId = 1 } };
        var errors = Errors(new TowValidator(), tow);
        Assert.Contains("VIN required", errors);
        Assert.DoesNotContain("VIN not 17 digits", errors);
        Assert.DoesNotContain("GVWR required", errors);

        // A 16-character VIN fails the length rule, and weight id 2 makes GVWR required.
        tow.Vin = "1HGCM82633A00435";
        tow.VehicleWeight.VehicleWeightId = 2;
        errors = Errors(new TowValidator(), tow);
        Assert.Contains("VIN not 17 digits", errors);
        Assert.Contains("GVWR required", errors);
    }

    [Fact]
    public void DoNotTow_EndDateAndUfnExcludeEachOther_AsDoPlateAndVin()
    {
        var dnt = new DoNotTowModel { StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(3), UntilFurtherNotice = true, License = "ABC123" };
        // With the constructor argument false, setting both an end date and UFN gives exactly one
        // message.
        Assert.Equal(["Enter end date OR select UFN, not both."], Errors(new DoNotTowValidator(false), dnt));

        dnt = new DoNotTowModel { StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(3), License = "ABC123", Vin = "1HGCM82633A004352" };
        // With the default constructor, the missing account is the only message. With false, the
        // account rule is not reported and the plate-and-VIN clash is.
        Assert.Equal(["Account must be entered."], Errors(new DoNotTowValidator(), dnt));
        Assert.Equal(["Both plate and VIN cannot be entered."], Errors(new DoNotTowValidator(false), dnt));

        dnt = new DoNotTowModel { StartDate = DateTime.Today, UntilFurtherNotice = true };
        // With no plate, VIN, vehicle details or comments, the vehicle rule is the only one that
        // fails.
        Assert.Equal(["Either vehicle information must be entered or something noted in comments."], Errors(new DoNotTowValidator(false), dnt));
    }

    [Fact]
    public void TowRequest_DriverIsNeededOnceDispatched_AndAddressOrLocation()
    {
        // A request with status 0 passes without a driver or an address, as long as a location is
        // given.
        var request = new TowRequestDetailModel { Account = new AccountNameDto(), CallerName = "PM", Reason = "Fire lane", Location = "Lot B", RequestStatus = 0 };
        Assert.Empty(Errors(new TowRequestValidator(), request));

        // Status 1 makes a driver required. Removing Location then also needs an address or notes,
        // and the two messages come in that order.
        request.RequestStatus = 1;
        request.Location = null;
        Assert.Equal(["Either address must be entered or notes entered in 'Additional Information'", "Driver must be selected."],
            Errors(new TowRequestValidator(), request));

        request.Driver = new UserNameDto();
        request.Address = "1 Main";
        Assert.Empty(Errors(new TowRequestValidator(), request));
        // Passing 2 to the constructor adds the rule that hours to sticker must be entered.
        Assert.Equal(["Number of hours to sticker must be entered."], Errors(new TowRequestValidator(2), request));
    }

    [Fact]
    public void ChangePassword_NewPasswordMustMatchItsConfirmation()
    {
        // The password rules check the new password against its confirmation.
        var password = new ChangePasswordModel { UserName = "jo", NewPassword = "a1", ConfirmPassword = "a2" };
        Assert.Equal(["New password does not match confirmation."], Errors(new UserChangePasswordValidator(), password));
    }
}
