/*
 * AutoMapper profile that registers conversions from detail models, which hold nested related
 * objects, into flat create/update models that hold only foreign-key ids, plus a few name-only
 * projections. Members with matching names copy by AutoMapper's naming convention, and each
 * ForMember overrides one destination member, mostly by reading the key off a nested object.
 */
using System;
using AutoMapper;
using Common.DTOs.Account;
using Common.DTOs.Sign;
using Common.DTOs.User;
using Common.DTOs.VehicleProcessing;
using Dispatch.Classes.ReloLetters;
using Dispatch.Extensions;
using Dispatch.Models;

namespace Dispatch.Mapping;

public class Maps : Profile
{
	public Maps()
	{
		// The nested police department is reduced to its DeptId.
		CreateMap<AccountDetailModel, AccountCreateUpdateModel>()
			.ForMember(d => d.PoliceDepartmentId, o => o.MapFrom(s => s.PoliceDepartment.DeptId));

		CreateMap<AccountDetailModel, AccountNameDto>();

		// Each related entity (account, drivers, truck, yard, buyer and so on) is replaced by its
		// own key, so the result can be saved without the loaded objects.
		CreateMap<TowDetailModel, TowCreateUpdateModel>()
			.ForMember(d => d.AccountId, o => o.MapFrom(s => s.Account.AccountId))
			.ForMember(d => d.DriverId, o => o.MapFrom(s => s.Driver.UserId))
			.ForMember(d => d.ELocatorId, o => o.MapFrom(s => s.ELocator.ELocatorId))
			.ForMember(d => d.EnteredBy, o => o.MapFrom(s => s.EnteredByNavigation.UserId))
			.ForMember(d => d.PayMethodId, o => o.MapFrom(s => s.PayMethod.PayMethodId))
			.ForMember(d => d.PoliceDepartmentId, o => o.MapFrom(s => s.PoliceDepartment.DeptId))
			.ForMember(d => d.ReleasedBy, o => o.MapFrom(s => s.ReleasedByNavigation.UserId))
			.ForMember(d => d.ReportedById, o => o.MapFrom(s => s.ReportedBy.UserId))
			.ForMember(d => d.SplitDriverId, o => o.MapFrom(s => s.SplitDriver.UserId))
			.ForMember(d => d.SpotDriverId, o => o.MapFrom(s => s.SpotDriver.UserId))
			.ForMember(d => d.TruckId, o => o.MapFrom(s => s.Truck.TruckId))
			.ForMember(d => d.YardId, o => o.MapFrom(s => s.Yard.YardId))
			.ForMember(d => d.BuyerId, o => o.MapFrom(s => s.Buyer.BuyerId))
			.ForMember(d => d.VehicleWeightId, o => o.MapFrom(s => s.VehicleWeight.VehicleWeightId));

		CreateMap<TowRequestDetailModel, TowRequestCreateUpdateModel>()
			.ForMember(d => d.AccountId, o => o.MapFrom(s => s.Account.AccountId))
			.ForMember(d => d.DriverId, o => o.MapFrom(s => s.Driver.UserId));

		// Builds a new tow from a tow request: CallPatrol is fixed to "CALL", Comments becomes
		// "PER " plus the caller name, the truck comes from the driver's truck and the department
		// from the account's department. TowedDateTime is taken from the current local time when
		// mapping runs, not from the source. TowId is ignored, so the destination keeps its own
		// value.
		CreateMap<TowRequestDetailModel, TowCreateUpdateModel>()
			.ForMember(d => d.AccountId, o => o.MapFrom(s => s.Account.AccountId))
			.ForMember(d => d.CallPatrol, o => o.MapFrom(s => "CALL"))
			.ForMember(d => d.DriverId, o => o.MapFrom(s => s.Driver.UserId))
			.ForMember(d => d.TruckId, o => o.MapFrom(s => s.Driver.Truck.TruckId))
			.ForMember(d => d.PoliceDepartmentId, o => o.MapFrom(s => s.Account.PoliceDepartment.DeptId))
			.ForMember(d => d.Comments, o => o.MapFrom(s => $"PER {s.CallerName}"))
			.ForMember(d => d.TowedDateTime, o => o.MapFrom(s => TimeHelper.RoundUp(DateTime.Now, 5)))
			.ForMember(d => d.License, o => o.MapFrom(s => s.VehiclePlate))
			.ForMember(d => d.VehicleMake, o => o.MapFrom(s => s.VehicleMake))
			.ForMember(d => d.VehicleModel, o => o.MapFrom(s => s.VehicleModel))
			.ForMember(d => d.VehicleColor, o => o.MapFrom(s => s.VehicleColor))
			.ForMember(d => d.TowId, o => o.Ignore());

		// The nested truck is reduced to its TruckId.
		CreateMap<UserNameDto, UserCreateUpdateModel>()
			.ForMember(d => d.TruckId, o => o.MapFrom(s => s.Truck.TruckId));

		CreateMap<PropertyManagementModel, PropertyManagementNameModel>();

		// The account and both users are reduced to their ids.
		CreateMap<SignDetailDto, SignCreateUpdateModel>()
			.ForMember(d => d.AccountId, o => o.MapFrom(s => s.Account.AccountId))
			.ForMember(d => d.AssignedTo, o => o.MapFrom(s => s.AssignedToNavigation.UserId))
			.ForMember(d => d.EnteredBy, o => o.MapFrom(s => s.EnteredByNavigation.UserId));

		// Only the first owner address line feeds Address.
		CreateMap<VehicleOwnerInfoDto, AddressListAddress>()
			.ForMember(d => d.Address, o => o.MapFrom(s => s.OwnerAddress1));
	}
}
