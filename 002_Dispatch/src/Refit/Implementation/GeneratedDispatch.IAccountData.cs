#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    static partial class GeneratedDispatch
    {
        /// <summary>
        /// EditorBrowsable Never hides the type from code completion, and DebuggerNonUserCode lets
        /// the debugger step over its members. ExcludeFromCodeCoverage keeps it out of coverage
        /// figures.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIAccountData : global::Dispatch.DataAccess.IAccountData
        {
            /// <summary>
            /// One builder serves every operation; no request function is cached in this class.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIAccountData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                // Neither argument is null-checked here. A null builder surfaces only when the
                // first operation runs, as a NullReferenceException.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.AccountCreateUpdateModel account)
            {
                // The model travels as a single element. The type array below, not the runtime
                // object, decides which interface method matches, so an instance of a subclass
                // still resolves to Create(AccountCreateUpdateModel).
                var arguments = new object[] { account };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.AccountCreateUpdateModel) }
                );

                // func returns object, so this cast must name the interface's exact return type. A
                // mismatch throws InvalidCastException when the call is made rather than when the
                // request function is built.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IAccountData.Create(global::Dispatch.Models.AccountCreateUpdateModel account)
            {
                // Code holding an IAccountData reference binds to this explicit member, not to the
                // public Create above, so a change to one body must be copied to the other.
                var arguments = new object[] { account };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.AccountCreateUpdateModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                // The int id is boxed as it enters the object array; the array carries values in
                // the same order as the type array that follows.
                var arguments = new object[] { id };
                // Delete and DeleteAllRules share the single-int signature, so only the name
                // string tells them apart. A misspelled name would resolve to a different method
                // or to none.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.Delete(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                // ApiResponse wraps the bool together with the HTTP status, so the caller reads
                // both the status and the Content value.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> DeleteAllRules(int id)
            {
                // Same shape as Delete, with the id as the sole argument and a bool response; only
                // the method name sent to the builder differs.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "DeleteAllRules",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.DeleteAllRules(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "DeleteAllRules",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.AccountDetailModel>> Get(int id)
            {
                // Get is overloaded, and the one-int type array picks Get(int). For example,
                // Get(7) packs { 7 } with { typeof(int) } and yields an AccountDetailModel
                // response.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.AccountDetailModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.AccountDetailModel>> global::Dispatch.DataAccess.IAccountData.Get(int id)
            {
                // Both Get members sit on the same interface. This explicit one is reached when
                // Get(int) is called through IAccountData, and the type array keeps it from
                // resolving to the search overload.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.AccountDetailModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> Get(global::System.Collections.Generic.List<int> locations, string searchTerm, bool includeInactive)
            {
                // Packs three values in parameter order. For example, locations { 1, 2 }, the term
                // "oak" and false become { list, "oak", false }. Reordering them here would
                // misplace values, because the type array is written separately.
                var arguments = new object[] { locations, searchTerm, includeInactive };
                // The three-type array separates this Get from Get(int). A null searchTerm still
                // matches, because matching uses these declared types and not the runtime values.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> global::Dispatch.DataAccess.IAccountData.Get(global::System.Collections.Generic.List<int> locations, string searchTerm, bool includeInactive)
            {
                var arguments = new object[] { locations, searchTerm, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string), typeof(bool) }
                );

                // The cast names a list of AccountNameDto, the same element type that
                // GetByLocation, GetList and GetNames return.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountOnHoldDto>>> GetAccountsOnHold(global::System.Collections.Generic.List<int> locations)
            {
                // The locations list enters the array as one element, the list reference itself;
                // an empty list is passed along unchanged.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAccountsOnHold",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountOnHoldDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountOnHoldDto>>> global::Dispatch.DataAccess.IAccountData.GetAccountsOnHold(global::System.Collections.Generic.List<int> locations)
            {
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAccountsOnHold",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                );

                // Yields AccountOnHoldDto rows, a different element type from the plain name
                // lookups.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountOnHoldDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.AccountNameOnlyModel>>> GetAccountsWhichAllowVisitors(global::System.Collections.Generic.List<int> locations)
            {
                var arguments = new object[] { locations };
                // Despite the similar name, this takes a locations list and yields
                // AccountNameOnlyModel rows. GetAccountsWithAllowedVisitors takes one location id
                // and a search term and yields AccountNameDto rows instead.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAccountsWhichAllowVisitors",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.AccountNameOnlyModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.AccountNameOnlyModel>>> global::Dispatch.DataAccess.IAccountData.GetAccountsWhichAllowVisitors(global::System.Collections.Generic.List<int> locations)
            {
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAccountsWhichAllowVisitors",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.AccountNameOnlyModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> GetAccountsWithAllowedVisitors(int locationId, string searchTerm)
            {
                // The order locationId then searchTerm must match the type array { int, string }.
                // A null search term keeps that match, since the declared types decide it.
                var arguments = new object[] { locationId, searchTerm };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAccountsWithAllowedVisitors",
                    new global::System.Type[] { typeof(int), typeof(string) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> global::Dispatch.DataAccess.IAccountData.GetAccountsWithAllowedVisitors(int locationId, string searchTerm)
            {
                // The explicit member repeats the same two-argument packing; both copies must
                // change together if a parameter is added.
                var arguments = new object[] { locationId, searchTerm };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAccountsWithAllowedVisitors",
                    new global::System.Type[] { typeof(int), typeof(string) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> GetByLocation(global::System.Collections.Generic.List<int> locations, bool includeInactive)
            {
                var arguments = new object[] { locations, includeInactive };
                // GetByLocation and GetList have the same (List<int>, bool) parameters and the
                // same return type, so the method name alone chooses which request is built.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByLocation",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> global::Dispatch.DataAccess.IAccountData.GetByLocation(global::System.Collections.Generic.List<int> locations, bool includeInactive)
            {
                var arguments = new object[] { locations, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByLocation",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountExtendedStayDto>>> GetExtendedStayAccounts(global::System.Collections.Generic.List<int> locations)
            {
                // Takes only the locations list and casts to a list of AccountExtendedStayDto.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetExtendedStayAccounts",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountExtendedStayDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountExtendedStayDto>>> global::Dispatch.DataAccess.IAccountData.GetExtendedStayAccounts(global::System.Collections.Generic.List<int> locations)
            {
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetExtendedStayAccounts",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountExtendedStayDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> GetList(global::System.Collections.Generic.List<int> locations, bool includeInactive)
            {
                var arguments = new object[] { locations, includeInactive };
                // Identical to GetByLocation apart from the name string. Copying one body into the
                // other without changing the name would silently send the other request.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetList",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> global::Dispatch.DataAccess.IAccountData.GetList(global::System.Collections.Generic.List<int> locations, bool includeInactive)
            {
                var arguments = new object[] { locations, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetList",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> GetNames(global::System.Collections.Generic.List<int> locations, bool includeCallAccounts)
            {
                // The bool here is includeCallAccounts, not includeInactive, although the type
                // array is the same as GetList's; only the name string distinguishes the request.
                var arguments = new object[] { locations, includeCallAccounts };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetNames",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>> global::Dispatch.DataAccess.IAccountData.GetNames(global::System.Collections.Generic.List<int> locations, bool includeCallAccounts)
            {
                var arguments = new object[] { locations, includeCallAccounts };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetNames",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountNameDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.ELocateModel>> GetOnlyELocate(int id)
            {
                // Yields a single ELocateModel for the id, not a list.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetOnlyELocate",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.ELocateModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.ELocateModel>> global::Dispatch.DataAccess.IAccountData.GetOnlyELocate(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetOnlyELocate",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.ELocateModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Account.MaxTowsCountReturnDto>> GetTowsCount(int id)
            {
                // Reads a MaxTowsCountReturnDto for one id; SetMaxTowsCount sends a
                // MaxTowsCountDto, a different type.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetTowsCount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Account.MaxTowsCountReturnDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Account.MaxTowsCountReturnDto>> global::Dispatch.DataAccess.IAccountData.GetTowsCount(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetTowsCount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Account.MaxTowsCountReturnDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.StickerModel>>> GetVoidedStickers(int id)
            {
                // Returns the StickerModel list for one id; a boxed int is the only argument.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetVoidedStickers",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.StickerModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.StickerModel>>> global::Dispatch.DataAccess.IAccountData.GetVoidedStickers(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetVoidedStickers",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.StickerModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> HasEmailAddresses(int id)
            {
                // HasEmailAddresses and HasTows share the single-int signature and the bool
                // response, so the name string is again the only difference.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "HasEmailAddresses",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.HasEmailAddresses(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "HasEmailAddresses",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> HasTows(int id)
            {
                // As with the other yes-or-no checks, the answer arrives wrapped in
                // ApiResponse<bool> and must be unwrapped from Content after checking the status.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "HasTows",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.HasTows(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "HasTows",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> MigrateOnHolds(bool deleteExisting)
            {
                // The only argument is the deleteExisting flag, boxed as a bool; the response
                // carries an int.
                var arguments = new object[] { deleteExisting };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "MigrateOnHolds",
                    new global::System.Type[] { typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IAccountData.MigrateOnHolds(bool deleteExisting)
            {
                var arguments = new object[] { deleteExisting };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "MigrateOnHolds",
                    new global::System.Type[] { typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> SetMaxTowsCount(global::Common.DTOs.Account.MaxTowsCountDto maxTowsCount)
            {
                // The DTO is the sole argument, and the bool response reports the outcome of
                // setting the count.
                var arguments = new object[] { maxTowsCount };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "SetMaxTowsCount",
                    new global::System.Type[] { typeof(global::Common.DTOs.Account.MaxTowsCountDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.SetMaxTowsCount(global::Common.DTOs.Account.MaxTowsCountDto maxTowsCount)
            {
                var arguments = new object[] { maxTowsCount };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "SetMaxTowsCount",
                    new global::System.Type[] { typeof(global::Common.DTOs.Account.MaxTowsCountDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.AccountCreateUpdateModel accountDetail)
            {
                // Update takes the same AccountCreateUpdateModel as Create, but the name string
                // routes it to a different request that yields a bool instead of an int.
                var arguments = new object[] { accountDetail };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.AccountCreateUpdateModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.Update(global::Dispatch.Models.AccountCreateUpdateModel accountDetail)
            {
                var arguments = new object[] { accountDetail };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.AccountCreateUpdateModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UpdatePropertyManagement(int accountId, int propertyManagementId)
            {
                // Both parameters are int, so the type array cannot catch swapped arguments;
                // accountId must stay first and propertyManagementId second.
                var arguments = new object[] { accountId, propertyManagementId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "UpdatePropertyManagement",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.UpdatePropertyManagement(int accountId, int propertyManagementId)
            {
                var arguments = new object[] { accountId, propertyManagementId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "UpdatePropertyManagement",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> CopyAddressesToVisitor(int accountId, bool deleteExisting)
            {
                // Packs accountId and then deleteExisting, which the type array { int, bool }
                // mirrors in the same order.
                var arguments = new object[] { accountId, deleteExisting };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "CopyAddressesToVisitor",
                    new global::System.Type[] { typeof(int), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.CopyAddressesToVisitor(int accountId, bool deleteExisting)
            {
                var arguments = new object[] { accountId, deleteExisting };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "CopyAddressesToVisitor",
                    new global::System.Type[] { typeof(int), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> AllowsMultipleAddressRegistration(int residentId)
            {
                // Sends residentId as the sole int argument; the type array alone cannot tell this
                // apart from any other single-int method, so the name string must be exact.
                var arguments = new object[] { residentId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "AllowsMultipleAddressRegistration",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountData.AllowsMultipleAddressRegistration(int residentId)
            {
                var arguments = new object[] { residentId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "AllowsMultipleAddressRegistration",
                    new global::System.Type[] { typeof(int) }
                );

                // This is the last operation in the class. A method added to the interface needs
                // both a public and an explicit body following the same three steps.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
