/*
 * Builds the app's AutoMapper profile Maps and checks that a tow request and a tow detail both
 * flatten into a TowCreateUpdateModel that carries the ids of the entities they link.
 */
using AutoMapper;
using Common.DTOs.Account;
using Common.DTOs.Police;
using Common.DTOs.Tow_Truck;
using Common.DTOs.User;
using Dispatch.Mapping;
using Dispatch.Models;

namespace Dispatch.Tests.DataLayer;

public class MappingTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so every test gets a freshly built mapper.
    /// </summary>
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();

    [Fact]
    public void TowRequest_BecomesATowForItsDriverAndAccount()
    {
        var request = new TowRequestDetailModel
        {
            TowRequestId = 44,
            CallerName = "J SMITH",
            VehiclePlate = "XYZ789",
            VehicleMake = "FORD",
            Account = new AccountNameDto { AccountId = 7, PoliceDepartment = new PoliceDepartmentNameDto { DeptId = 3 } },
            Driver = new UserNameDto { UserId = 12, Truck = new TowTruckNumberDto { TruckId = 5 } }
        };

        // The ids come from nested objects: the police department through the account, and the
        // truck through the driver.
        var tow = _mapper.Map<TowCreateUpdateModel>(request);

        Assert.Equal((7, 12, 5, 3), (tow.AccountId, tow.DriverId, tow.TruckId, tow.PoliceDepartmentId));
        // CallPatrol is fixed to "CALL", and the comments are "PER " followed by the caller's
        // name.
        Assert.Equal(("CALL", "PER J SMITH", "XYZ789", "FORD"), (tow.CallPatrol, tow.Comments, tow.License, tow.VehicleMake));
        // TowedDateTime lands on a whole five minutes and is no earlier than a minute before the
        // mapping.
        Assert.Equal(0, tow.TowedDateTime!.Value.Minute % 5);
        Assert.True(tow.TowedDateTime >= DateTime.Now.AddMinutes(-1));
        // TowId stays 0 because a request becomes a new tow.
        Assert.Equal(0, tow.TowId);
    }

    [Fact]
    public void Tow_SendsTheIdsOfWhatItLinks()
    {
        var tow = new TowDetailModel
        {
            TowId = 9,
            Account = new AccountNameDto { AccountId = 7 },
            Driver = new UserNameDto { UserId = 12 },
            ReleasedByNavigation = new UserNameDto { UserId = 2 },
            Truck = new TowTruckNumberDto { TruckId = 5 }
        };

        var update = _mapper.Map<TowCreateUpdateModel>(tow);

        // ReleasedByNavigation's UserId becomes ReleasedBy.
        Assert.Equal((9, 7, 12, 2, 5), (update.TowId, update.AccountId, update.DriverId, update.ReleasedBy, update.TruckId));
    }
}
