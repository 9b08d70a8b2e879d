#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    static partial class GeneratedDispatch
    {
        /// <summary>
        /// Client for IAccountUpdateNotificationData with two operations, Delete by id and GetAll.
        /// The attributes keep the type out of editor completion, mark it as non-user code so the
        /// debugger steps over it, and exclude it from code coverage.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIAccountUpdateNotificationData : global::Dispatch.DataAccess.IAccountUpdateNotificationData
        {
            /// <summary>
            /// Consulted on every call to turn an interface method name and parameter types into a
            /// function that builds and sends the request. It is assigned once in the constructor
            /// and only read afterwards.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores both dependencies as given, with no null check. A null builder therefore
            /// shows up only as a NullReferenceException on the first method call, not at
            /// construction.
            /// </summary>
            public DispatchDataAccessIAccountUpdateNotificationData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                // Client is get-only, so the same HttpClient, with whatever base address and
                // default headers it carries, serves every request this object makes.
                Client = client;
                // The this. prefix is required because the parameter shares the field's name.
                // Without it the parameter would be assigned to itself and the field would stay
                // null.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                // Entries must appear in the same order as the interface parameters. The int is
                // boxed here, so Delete(12) yields an object array holding a boxed 12.
                var arguments = new object[] { id };
                // The name plus the Type array selects the interface method, here Delete(int). The
                // builder reads that method's attributes to form the HTTP verb and path, so
                // changing the route means editing the interface, not this call.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                // The function is typed to return object, so this cast relies on the builder
                // having produced exactly Task<ApiResponse<bool>>. Any other task type would throw
                // InvalidCastException at this line.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountUpdateNotificationData.Delete(int id)
            {
                // Explicit twin of the public Delete. Calls made through an
                // IAccountUpdateNotificationData reference land here, because an explicit
                // implementation takes precedence over a public method with the same signature.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                // The task is handed back without awaiting it, so its completion, and any fault
                // recorded in it, are observed by whoever awaits the result.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdateNotification.AccountUpdateNotificationDto>>> GetAll()
            {
                // Zero parameters means a zero-length array, which keeps the argument count equal
                // to the length of the Type list passed next.
                var arguments = new object[] {  };
                // Array.Empty hands out one shared zero-length Type array, so this lookup
                // allocates no new array on each call.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAll",
                    global::System.Array.Empty<global::System.Type>()
                );

                // The list arrives wrapped in ApiResponse, so the caller checks the wrapper's
                // status before reading its content. A failed call and an empty list are told
                // apart through the wrapper, not by the list alone.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdateNotification.AccountUpdateNotificationDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdateNotification.AccountUpdateNotificationDto>>> global::Dispatch.DataAccess.IAccountUpdateNotificationData.GetAll()
            {
                // Reached when GetAll is called through the interface. It rebuilds the same
                // argument array and lookup as the public version, so both paths send identical
                // requests.
                var arguments = new object[] {  };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAll",
                    global::System.Array.Empty<global::System.Type>()
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdateNotification.AccountUpdateNotificationDto>>>)func(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAccountUpdateLogData, offering one read that returns a list of
        /// AccountUpdateLogDto for a single account-update id.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIAccountUpdateLogData : global::Dispatch.DataAccess.IAccountUpdateLogData
        {
            /// <summary>
            /// Maps GetByAccountUpdate and its single int parameter to a request function each time
            /// that method runs.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIAccountUpdateLogData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdateLog.AccountUpdateLogDto>>> GetByAccountUpdate(int accountUpdateId)
            {
                // For accountUpdateId 17 the array is { 17 }. The builder binds position 0 to the
                // interface parameter in the same position, so the value goes wherever that
                // parameter is declared to go in the request.
                var arguments = new object[] { accountUpdateId };
                // One int in the Type array matches the single-parameter signature. The name is a
                // plain string, so a mismatch with the interface surfaces only when this line
                // runs, not at compile time.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccountUpdate",
                    new global::System.Type[] { typeof(int) }
                );

                // The result is a list of AccountUpdateLogDto inside ApiResponse, returned as the
                // task the builder's function produced.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdateLog.AccountUpdateLogDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdateLog.AccountUpdateLogDto>>> global::Dispatch.DataAccess.IAccountUpdateLogData.GetByAccountUpdate(int accountUpdateId)
            {
                // Explicit interface version of GetByAccountUpdate. Interface callers reach this
                // body, which repeats the public one step for step.
                var arguments = new object[] { accountUpdateId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccountUpdate",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdateLog.AccountUpdateLogDto>>>)func(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAccountUpdateData covering create, delete, get by id, list by account and
        /// update. Create and Update carry an AccountUpdateDto, Delete carries two ints, and each
        /// read carries one int.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIAccountUpdateData : global::Dispatch.DataAccess.IAccountUpdateData
        {
            /// <summary>
            /// Shared by all ten methods below. No method changes it, so calls may come in any
            /// order.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIAccountUpdateData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Create(global::Common.DTOs.AccountUpdate.AccountUpdateDto accountUpdate)
            {
                // The DTO reference goes into the array unchanged. How it is written into the
                // request is decided by the builder from the interface method's attributes, not by
                // this class.
                var arguments = new object[] { accountUpdate };
                // Selection uses this static Type list, not the argument's runtime type. An
                // instance of a class derived from AccountUpdateDto therefore still resolves to
                // Create(AccountUpdateDto).
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Common.DTOs.AccountUpdate.AccountUpdateDto) }
                );

                // Create here answers with a bool inside ApiResponse, whereas the note, warning
                // and attachment clients get an int back from Create.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id, int userId)
            {
                // Order is positional: Delete(7, 3) builds { 7, 3 }, binding 7 to id and 3 to
                // userId. Swapping the entries would send each value under the other parameter.
                var arguments = new object[] { id, userId };
                // Listing two ints is what ties this call to the two-parameter Delete(int, int).
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.AccountUpdate.AccountUpdateDto>> Get(int id)
            {
                // Any int is boxed and passed on without a range check here, including zero or a
                // negative value.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                // Get yields a single AccountUpdateDto, whereas GetByAccount below yields a list
                // of AccountUpdateListDto, a separate type.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.AccountUpdate.AccountUpdateDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdate.AccountUpdateListDto>>> GetByAccount(int accountId)
            {
                // accountId chooses which account's updates are listed. For example,
                // GetByAccount(250) sends the lookup with 250 in position 0.
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdate.AccountUpdateListDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Common.DTOs.AccountUpdate.AccountUpdateDto accountUpdate)
            {
                // Update takes the same DTO type as Create, so only the method name string
                // separates the two lookups. Exchanging the names would send a create request when
                // an update was called.
                var arguments = new object[] { accountUpdate };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Common.DTOs.AccountUpdate.AccountUpdateDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountUpdateData.Create(global::Common.DTOs.AccountUpdate.AccountUpdateDto accountUpdate)
            {
                // Interface-typed callers of Create end up here rather than in the public method
                // above. Both bodies must stay identical for the two call paths to send the same
                // request.
                var arguments = new object[] { accountUpdate };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Common.DTOs.AccountUpdate.AccountUpdateDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountUpdateData.Delete(int id, int userId)
            {
                // Keeps id before userId, just like the public Delete. A different order here
                // would make interface callers and direct callers send different requests.
                var arguments = new object[] { id, userId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.AccountUpdate.AccountUpdateDto>> global::Dispatch.DataAccess.IAccountUpdateData.Get(int id)
            {
                // Explicit Get, reached through the interface, with the same one-int lookup as the
                // public Get.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.AccountUpdate.AccountUpdateDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdate.AccountUpdateListDto>>> global::Dispatch.DataAccess.IAccountUpdateData.GetByAccount(int accountId)
            {
                // Explicit GetByAccount. Its cast must name the list of AccountUpdateListDto, not
                // the single DTO used by Get.
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.AccountUpdate.AccountUpdateListDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountUpdateData.Update(global::Common.DTOs.AccountUpdate.AccountUpdateDto accountUpdate)
            {
                // Explicit Update. The Type array names AccountUpdateDto exactly as the interface
                // parameter is declared.
                var arguments = new object[] { accountUpdate };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Common.DTOs.AccountUpdate.AccountUpdateDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }

        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        partial class DispatchDataAccessIAccountNoteData : global::Dispatch.DataAccess.IAccountNoteData
        {
            /// <summary>
            /// The note client exchanges AccountNoteModel from Dispatch.Models rather than a Common
            /// DTO. Like the others, it holds only this builder and Client.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Same two dependencies as every client here; nothing is validated, only stored.
            /// </summary>
            public DispatchDataAccessIAccountNoteData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.Account.AccountNoteModel accountNote)
            {
                // Create returns ApiResponse<int>, so a successful call yields a number rather
                // than a flag. The model goes in as the only argument.
                var arguments = new object[] { accountNote };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Account.AccountNoteModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                // Delete here takes one id, unlike the two-parameter Delete of the account-update
                // client.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.Account.AccountNoteModel>> Get(int id)
            {
                // Get hands back a single AccountNoteModel, the same type that Create and Update
                // send.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.Account.AccountNoteModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Account.AccountNoteModel>>> GetByAccount(int accountId)
            {
                // For account 9 the array is { 9 }, and the result is a list of AccountNoteModel.
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Account.AccountNoteModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.Account.AccountNoteModel accountNote)
            {
                // Returns bool where Create returns int, so the cast below must name
                // ApiResponse<bool>. Copying Create's cast here would fail at runtime with
                // InvalidCastException.
                var arguments = new object[] { accountNote };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Account.AccountNoteModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IAccountNoteData.Create(global::Dispatch.Models.Account.AccountNoteModel accountNote)
            {
                // Explicit Create for interface callers. Its cast names ApiResponse<int> to match
                // the interface's declared return type.
                var arguments = new object[] { accountNote };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Account.AccountNoteModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountNoteData.Delete(int id)
            {
                // Explicit Delete with the same one-int lookup as the public method.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.Account.AccountNoteModel>> global::Dispatch.DataAccess.IAccountNoteData.Get(int id)
            {
                // Explicit Get, returning the single-model task exactly as the public Get does.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.Account.AccountNoteModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Account.AccountNoteModel>>> global::Dispatch.DataAccess.IAccountNoteData.GetByAccount(int accountId)
            {
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Account.AccountNoteModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountNoteData.Update(global::Dispatch.Models.Account.AccountNoteModel accountNote)
            {
                var arguments = new object[] { accountNote };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Account.AccountNoteModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAccountWarningData: create, delete, get by id, and two per-account list
        /// lookups, GetActiveByAccount and GetByAccount, which have identical signatures.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIAccountWarningData : global::Dispatch.DataAccess.IAccountWarningData
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIAccountWarningData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Common.DTOs.Account.AccountWarningDto accountWarning)
            {
                // The warning DTO is the single argument, and Create's int result comes back in
                // ApiResponse<int>.
                var arguments = new object[] { accountWarning };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Common.DTOs.Account.AccountWarningDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Account.AccountWarningDto>> Get(int id)
            {
                // Get returns the same AccountWarningDto type that the create and update calls
                // send.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Account.AccountWarningDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountWarningDto>>> GetActiveByAccount(int accountId)
            {
                // Shares its parameter list, one int, with GetByAccount. The name string alone
                // therefore tells the builder which of the two methods, and thus which route, to
                // use; a typo would fail the lookup only at call time.
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetActiveByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountWarningDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountWarningDto>>> GetByAccount(int accountId)
            {
                // Takes the same int argument as GetActiveByAccount. For example, account 30 gives
                // { 30 } for both, and only the name string picks which method's request is sent.
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountWarningDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Common.DTOs.Account.AccountWarningDto accountWarning)
            {
                // Update returns bool, so its cast differs from Create's int even though both
                // carry the same DTO.
                var arguments = new object[] { accountWarning };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Common.DTOs.Account.AccountWarningDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IAccountWarningData.Create(global::Common.DTOs.Account.AccountWarningDto accountWarning)
            {
                // The explicit interface versions start here. Each mirrors its public counterpart
                // above with identical arguments, lookup and cast.
                var arguments = new object[] { accountWarning };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Common.DTOs.Account.AccountWarningDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountWarningData.Delete(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Account.AccountWarningDto>> global::Dispatch.DataAccess.IAccountWarningData.Get(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Account.AccountWarningDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountWarningDto>>> global::Dispatch.DataAccess.IAccountWarningData.GetActiveByAccount(int accountId)
            {
                // Explicit GetActiveByAccount. The name string must match the interface member's
                // name exactly, since the compiler does not check it.
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetActiveByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountWarningDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountWarningDto>>> global::Dispatch.DataAccess.IAccountWarningData.GetByAccount(int accountId)
            {
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Account.AccountWarningDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IAccountWarningData.Update(global::Common.DTOs.Account.AccountWarningDto accountWarning)
            {
                var arguments = new object[] { accountWarning };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Common.DTOs.Account.AccountWarningDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAddressCorrectionData with one operation, which sends an Addresses object
        /// and yields an AddressCorrection.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIAddressCorrectionData : global::Dispatch.DataAccess.IAddressCorrectionData
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIAddressCorrectionData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.AddressCorrection>> GetCorrections(global::Dispatch.Classes.ReloLetters.Addresses addresses)
            {
                // The Addresses instance is passed through untouched. Writing its content into the
                // request is left to the builder's function.
                var arguments = new object[] { addresses };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetCorrections",
                    new global::System.Type[] { typeof(global::Dispatch.Classes.ReloLetters.Addresses) }
                );

                // Returns the AddressCorrection task, wrapped in ApiResponse, without awaiting it.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.AddressCorrection>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.AddressCorrection>> global::Dispatch.DataAccess.IAddressCorrectionData.GetCorrections(global::Dispatch.Classes.ReloLetters.Addresses addresses)
            {
                // Explicit GetCorrections for interface callers, identical to the public method
                // above.
                var arguments = new object[] { addresses };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetCorrections",
                    new global::System.Type[] { typeof(global::Dispatch.Classes.ReloLetters.Addresses) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.AddressCorrection>>)func(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAddressListData with one operation, SubmitAddressList, which takes an
        /// AddressList and yields an AddressListResult.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIAddressListData : global::Dispatch.DataAccess.IAddressListData
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIAddressListData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.AddressListResult>> SubmitAddressList(global::Dispatch.Classes.ReloLetters.AddressList addressList)
            {
                // A null addressList is still placed in the array. Nothing here checks it, so the
                // outcome of a null is up to the builder's function.
                var arguments = new object[] { addressList };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "SubmitAddressList",
                    new global::System.Type[] { typeof(global::Dispatch.Classes.ReloLetters.AddressList) }
                );

                // The cast names AddressListResult, matching the type the interface declares for
                // this call.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.AddressListResult>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.AddressListResult>> global::Dispatch.DataAccess.IAddressListData.SubmitAddressList(global::Dispatch.Classes.ReloLetters.AddressList addressList)
            {
                // Explicit SubmitAddressList, reached through the interface, with the same
                // argument and lookup as the public method.
                var arguments = new object[] { addressList };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "SubmitAddressList",
                    new global::System.Type[] { typeof(global::Dispatch.Classes.ReloLetters.AddressList) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.AddressListResult>>)func(Client, arguments);
            }
        }

        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        partial class DispatchDataAccessIAttachmentData : global::Dispatch.DataAccess.IAttachmentData
        {
            /// <summary>
            /// Unlike the other clients in this block, this one shows only public methods, one for
            /// each of Create, Delete and GetByForm.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIAttachmentData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Common.DTOs.Form.AttachmentDto attachment)
            {
                // Create sends an AttachmentDto and, like the note and warning clients, gets an
                // int back in ApiResponse<int>.
                var arguments = new object[] { attachment };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Common.DTOs.Form.AttachmentDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                // Delete(5) builds { 5 } and selects Delete(int) by its single int type.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.AttachmentDto>>> GetByForm(int formId)
            {
                // formId keys this lookup by form rather than by account, unlike the list methods
                // of the other clients.
                var arguments = new object[] { formId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByForm",
                    new global::System.Type[] { typeof(int) }
                );

                // The attachments come back as a list of AttachmentDto. The cast must match the
                // interface's declared return type, or it throws at this line.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.AttachmentDto>>>)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
