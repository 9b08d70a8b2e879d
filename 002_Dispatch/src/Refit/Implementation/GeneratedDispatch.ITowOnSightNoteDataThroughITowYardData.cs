/*
 * Turns calls on the Dispatch data-access interfaces for on-sight notes, tow requests, tow trucks
 * and tow yards into HTTP requests through Refit. Every method packs its parameters into an object
 * array and asks requestBuilder for a request function keyed by the method name and the exact
 * parameter types. It then invokes that function with Client and casts the returned task to the
 * interface's ApiResponse type, without awaiting, validating or transforming anything. Most
 * methods appear twice, as a public member and as an explicit interface implementation with an
 * identical body. Instances share no state and only read Client and requestBuilder.
 */
#pragma warning disable
namespace Refit.Implementation {
    using System;
    using System.Net.Http;
    using DispatchRefitInternalGenerated;
    
    static partial class GeneratedDispatch {
        
        partial class DispatchDataAccessITowOnSightNoteData : Dispatch.DataAccess.ITowOnSightNoteData
        {
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowOnSightNoteData.Update(Common.DTOs.TowOnSightNote.TowOnSightNoteDto towOnSightNote)
            {
                
                // The single argument goes into an object array in declared parameter order, the
                // same order as the Type array on the next line.
                var arguments = new object[] { towOnSightNote };
                // The Type array names the TowOnSightNoteDto parameter this method declares, so a
                // lookup by name plus parameter types selects this Update signature rather than
                // any other member called Update.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(Common.DTOs.TowOnSightNote.TowOnSightNoteDto) } );
                // The builder's function returns an untyped object. The cast to
                // Task<ApiResponse<bool>> throws InvalidCastException here if that object is a
                // task of another result type. The task is returned unawaited, so the caller
                // awaits it and reads the status and content from the ApiResponse.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
        }
        
        /// <summary>
        /// These attributes hide the class from code coverage, from debugger stepping into user
        /// code and from editor member listings (EditorBrowsableState.Never). Callers are therefore
        /// expected to reach it through ITowRequestData rather than by its class name.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DispatchRefitInternalGenerated.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessITowRequestData : Dispatch.DataAccess.ITowRequestData
        {
            /// <summary>
            /// This field is assigned only in the constructor and read by every method below. It
            /// turns a method name plus parameter types into the function that builds and sends the
            /// request.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Because this is a get-only auto property, the client can be set only in the
            /// constructor. Every call on this instance therefore goes through the same HttpClient
            /// for the object's whole lifetime.
            /// </summary>
            public HttpClient Client { get; }
                /// <summary>
                /// Neither argument is checked for null. A null builder would surface only as a
                /// NullReferenceException on the first method call, not at construction.
                /// </summary>
                public DispatchDataAccessITowRequestData(HttpClient client, IRequestBuilder requestBuilder)
                {
                    // Client is assigned before requestBuilder, but no method can run until the
                    // constructor returns, so this order has no effect on the methods.
                    Client = client;
                    this.requestBuilder = requestBuilder;
                }

            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(Dispatch.Models.TowRequestCreateUpdateModel towRequest)
            {
                
                // The argument array holds the model reference itself; nothing is copied or
                // checked before it goes to the builder's function.
                var arguments = new object[] { towRequest };
                // The builder is asked again on every call. This method does not keep the returned
                // function between calls, so any reuse depends on the builder.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(Dispatch.Models.TowRequestCreateUpdateModel) } );
                // The int in ApiResponse<int> is whatever the builder's function produces from the
                // reply. Nothing in this method inspects it.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> CreateNote(Dispatch.Models.Tow_Request.TowRequestNoteModel note)
            {
                
                // CreateNote is shaped like Create: one model argument in, Task<ApiResponse<int>>
                // out. Only the method name and parameter type passed to the builder differ.
                var arguments = new object[] { note };
                // The name string must stay the interface method's name, because it is the
                // builder's lookup key. Renaming the interface member without changing this
                // literal would make the lookup fail for this call.
                var func = requestBuilder.BuildRestResultFuncForMethod("CreateNote", new global::System.Type[] { typeof(Dispatch.Models.Tow_Request.TowRequestNoteModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                
                // The int id is boxed into the object array. Zero, negative or unknown ids are not
                // rejected here and reach the request function as given.
                var arguments = new object[] { id };
                // Delete, DeleteNote, Get and GetNotes all take a single int. The method-name
                // string is the only part of the key that tells them apart.
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> DeleteNote(int towRequestNoteId)
            {
                
                // towRequestNoteId is boxed the same way as id in Delete, and no range check is
                // made on it before it is sent.
                var arguments = new object[] { towRequestNoteId };
                var func = requestBuilder.BuildRestResultFuncForMethod("DeleteNote", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowRequestDetailModel>> Get(int id)
            {
                
                // Unlike the list-returning queries, Get yields a single TowRequestDetailModel
                // inside the ApiResponse, so the cast on the return line names that type.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowRequestDetailModel>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>> GetActive(global::System.Collections.Generic.List<int> locations)
            {
                
                // The locations list is stored by reference, not copied. An empty list or null is
                // forwarded to the request function unchanged, and this method adds no default.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetActive", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> GetActiveCount(global::System.Collections.Generic.List<int> locations)
            {
                
                // GetActiveCount takes the same List<int> as GetActive but its task carries an
                // int. The casts differ only in that result type.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetActiveCount", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>> GetCompleted(global::System.Collections.Generic.List<int> locations, int count)
            {
                
                // The int count is boxed next to the locations reference, so the array for a call
                // such as GetCompleted(locs, 10) is { locs, 10 }.
                var arguments = new object[] { locations, count };
                // Two overloads share the name GetCompleted. This Type array of List<int> then int
                // is what separates this one from the overload taking a string search term.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetCompleted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>> GetCompleted(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                
                // A call such as GetCompleted(locs, "abc") binds to this overload at compile time
                // and packs { locs, "abc" }. A null searchTerm is stored as null in the array.
                var arguments = new object[] { locations, searchTerm };
                // The second entry is typeof(string) rather than typeof(int). If both overloads
                // listed the same types, the builder could not tell them apart by this key.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetCompleted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.Tow_Request.TowRequestNoteModel>>> GetNotes(int towRequestId)
            {
                
                // The single towRequestId is boxed like the other int keys. The reply is read as a
                // list of TowRequestNoteModel rather than a single note.
                var arguments = new object[] { towRequestId };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetNotes", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.Tow_Request.TowRequestNoteModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(Dispatch.Models.TowRequestCreateUpdateModel towRequest)
            {
                
                // Update sends the same TowRequestCreateUpdateModel type as Create but its task
                // carries a bool instead of an int.
                var arguments = new object[] { towRequest };
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(Dispatch.Models.TowRequestCreateUpdateModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UpdateNote(Dispatch.Models.Tow_Request.TowRequestNoteModel note)
            {
                
                // UpdateNote mirrors CreateNote with the same TowRequestNoteModel parameter type,
                // again differing only in the name string and the bool result.
                var arguments = new object[] { note };
                var func = requestBuilder.BuildRestResultFuncForMethod("UpdateNote", new global::System.Type[] { typeof(Dispatch.Models.Tow_Request.TowRequestNoteModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UpdateSlack(int id, string slackChannel, string timestamp)
            {
                
                // The three values go in as { id, slackChannel, timestamp }, matching int, string,
                // string on the next line. Swapping the two strings would still compile but would
                // pass each value in the other's place.
                var arguments = new object[] { id, slackChannel, timestamp };
                // This is the only method here with three parameters. The Type array must list all
                // three in declared order for the lookup to match this signature.
                var func = requestBuilder.BuildRestResultFuncForMethod("UpdateSlack", new global::System.Type[] { typeof(int), typeof(string), typeof(string) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowRequestData.Create(Dispatch.Models.TowRequestCreateUpdateModel towRequest)
            {
                
                // From here each ITowRequestData member is repeated as an explicit interface
                // implementation with the same body. Calls through an ITowRequestData reference
                // land here, while calls through the class type land on the public methods above.
                // A change to one copy needs the same change in the other.
                var arguments = new object[] { towRequest };
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(Dispatch.Models.TowRequestCreateUpdateModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowRequestData.CreateNote(Dispatch.Models.Tow_Request.TowRequestNoteModel note)
            {
                
                // This mirrors the public CreateNote: same argument array, same lookup key and
                // same cast.
                var arguments = new object[] { note };
                var func = requestBuilder.BuildRestResultFuncForMethod("CreateNote", new global::System.Type[] { typeof(Dispatch.Models.Tow_Request.TowRequestNoteModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowRequestData.Delete(int id)
            {
                
                // This explicit Delete builds the same key as the public Delete, so both paths ask
                // the builder for the same request function.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowRequestData.DeleteNote(int towRequestNoteId)
            {
                
                // The body is identical to the public DeleteNote; only how the call reaches it
                // differs.
                var arguments = new object[] { towRequestNoteId };
                var func = requestBuilder.BuildRestResultFuncForMethod("DeleteNote", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowRequestDetailModel>> global::Dispatch.DataAccess.ITowRequestData.Get(int id)
            {
                
                // An interface-typed Get(5) arrives here with arguments { 5 } and key ("Get",
                // int), exactly as the public Get would build them.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowRequestDetailModel>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>> global::Dispatch.DataAccess.ITowRequestData.GetActive(global::System.Collections.Generic.List<int> locations)
            {
                
                // The list reference passes through untouched here as well, so null or empty
                // locations behave as in the public GetActive.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetActive", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowRequestData.GetActiveCount(global::System.Collections.Generic.List<int> locations)
            {
                
                // This explicit GetActiveCount repeats the public one with an int result.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetActiveCount", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>> global::Dispatch.DataAccess.ITowRequestData.GetCompleted(global::System.Collections.Generic.List<int> locations, int count)
            {
                
                // The explicit overload pair for GetCompleted keeps the same Type arrays as the
                // public pair. Keeping them aligned ensures both call paths select the same
                // overload.
                var arguments = new object[] { locations, count };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetCompleted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>> global::Dispatch.DataAccess.ITowRequestData.GetCompleted(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                
                // This is the string search-term variant, reached only through an ITowRequestData
                // reference.
                var arguments = new object[] { locations, searchTerm };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetCompleted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.TowRequest.TowRequestDto>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.Tow_Request.TowRequestNoteModel>>> global::Dispatch.DataAccess.ITowRequestData.GetNotes(int towRequestId)
            {
                
                // The explicit GetNotes packs the same single boxed int as the public version.
                var arguments = new object[] { towRequestId };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetNotes", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.Tow_Request.TowRequestNoteModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowRequestData.Update(Dispatch.Models.TowRequestCreateUpdateModel towRequest)
            {
                
                // The explicit Update, identical in arguments and key to the public Update.
                var arguments = new object[] { towRequest };
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(Dispatch.Models.TowRequestCreateUpdateModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowRequestData.UpdateNote(Dispatch.Models.Tow_Request.TowRequestNoteModel note)
            {
                
                // The explicit UpdateNote, identical in arguments and key to the public
                // UpdateNote.
                var arguments = new object[] { note };
                var func = requestBuilder.BuildRestResultFuncForMethod("UpdateNote", new global::System.Type[] { typeof(Dispatch.Models.Tow_Request.TowRequestNoteModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowRequestData.UpdateSlack(int id, string slackChannel, string timestamp)
            {
                
                // The same three-value array and order as the public UpdateSlack. The strings must
                // stay in slackChannel, timestamp order here too.
                var arguments = new object[] { id, slackChannel, timestamp };
                var func = requestBuilder.BuildRestResultFuncForMethod("UpdateSlack", new global::System.Type[] { typeof(int), typeof(string), typeof(string) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
        }
        
        /// <summary>
        /// The same attribute set as the tow-request class, applied to the tow-truck client.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DispatchRefitInternalGenerated.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessITowTruckData : Dispatch.DataAccess.ITowTruckData
        {
            /// <summary>
            /// As in the other classes, this is set once by the constructor and used by every
            /// method for its lookups.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            public HttpClient Client { get; }
                /// <summary>
                /// This constructor stores the client and builder as given, with no null checks, so
                /// failures show up on the first call.
                /// </summary>
                public DispatchDataAccessITowTruckData(HttpClient client, IRequestBuilder requestBuilder)
                {
                    Client = client;
                    this.requestBuilder = requestBuilder;
                }

            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(Dispatch.Models.TowTruckModel towTruck)
            {
                
                // Create posts a TowTruckModel and expects an int result, following the same pack,
                // look up, invoke and cast sequence.
                var arguments = new object[] { towTruck };
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(Dispatch.Models.TowTruckModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowTruckModel>>> Get(global::System.Collections.Generic.List<int> locations, bool includeInactive)
            {
                
                // The bool includeInactive is boxed next to the locations reference. With Get(int
                // id) below sharing the name, the Type array of List<int> and bool is what picks
                // this overload.
                var arguments = new object[] { locations, includeInactive };
                // Two Get overloads exist on this interface. For example, Get(locs, true) builds
                // key ("Get", List<int>, bool) while Get(3) builds ("Get", int).
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowTruckModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowTruckModel>> Get(int id)
            {
                
                // This Get returns one TowTruckModel rather than a list, so its cast names the
                // single model type.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowTruckModel>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.Tow_Truck.TowTruckNumberDto>>> GetNumbers(global::System.Collections.Generic.List<int> locations, bool includeInactive)
            {
                
                // GetNumbers takes the same parameters as the list Get but reads the reply as
                // TowTruckNumberDto entries.
                var arguments = new object[] { locations, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetNumbers", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.Tow_Truck.TowTruckNumberDto>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(Dispatch.Models.TowTruckModel towTruck)
            {
                
                // Update sends a TowTruckModel and yields a bool, as the update methods of the
                // other classes do.
                var arguments = new object[] { towTruck };
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(Dispatch.Models.TowTruckModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowTruckData.Create(Dispatch.Models.TowTruckModel towTruck)
            {
                
                // The explicit ITowTruckData members start here with bodies identical to the
                // public ones above. Interface-typed callers reach these copies.
                var arguments = new object[] { towTruck };
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(Dispatch.Models.TowTruckModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowTruckModel>>> global::Dispatch.DataAccess.ITowTruckData.Get(global::System.Collections.Generic.List<int> locations, bool includeInactive)
            {
                
                // This explicit overload of Get uses the List<int> and bool key, the same as its
                // public twin.
                var arguments = new object[] { locations, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowTruckModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowTruckModel>> global::Dispatch.DataAccess.ITowTruckData.Get(int id)
            {
                
                // This explicit single-id Get uses the ("Get", int) key.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowTruckModel>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.Tow_Truck.TowTruckNumberDto>>> global::Dispatch.DataAccess.ITowTruckData.GetNumbers(global::System.Collections.Generic.List<int> locations, bool includeInactive)
            {
                
                // This explicit GetNumbers mirrors the public one argument for argument.
                var arguments = new object[] { locations, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetNumbers", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(bool) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Common.DTOs.Tow_Truck.TowTruckNumberDto>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowTruckData.Update(Dispatch.Models.TowTruckModel towTruck)
            {
                
                // This explicit Update mirrors the public Update.
                var arguments = new object[] { towTruck };
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(Dispatch.Models.TowTruckModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
        }
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DispatchRefitInternalGenerated.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class DispatchDataAccessITowYardData : Dispatch.DataAccess.ITowYardData
        {
            /// <summary>
            /// The tow-yard client keeps its builder the same way, assigned once and read by each
            /// method.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            public HttpClient Client { get; }
                /// <summary>
                /// Like the other constructors, this one stores both dependencies unchecked.
                /// </summary>
                public DispatchDataAccessITowYardData(HttpClient client, IRequestBuilder requestBuilder)
                {
                    Client = client;
                    this.requestBuilder = requestBuilder;
                }

            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(Dispatch.Models.TowYardModel towYard)
            {
                
                // Create sends a TowYardModel and returns an int through ApiResponse.
                var arguments = new object[] { towYard };
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(Dispatch.Models.TowYardModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                
                // The int id is boxed without a range check, as in the other Delete methods.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardNameModel>>> Get(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                
                // This is the first of three Get overloads here. A call such as Get(locs, "north")
                // packs { locs, "north" } under key ("Get", List<int>, string).
                var arguments = new object[] { locations, searchTerm };
                // The Type arrays for the three Gets are (List<int>, string), (List<int>) and
                // (int). Each must stay distinct for the builder to resolve the right one.
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardNameModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardNameModel>>> Get(global::System.Collections.Generic.List<int> locations)
            {
                
                // The one-argument list overload. Get(locs) packs { locs } and, like the search
                // overload, reads a list of TowYardNameModel.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardNameModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowYardModel>> Get(int id)
            {
                
                // Get(int id) returns a full TowYardModel rather than the name models the list
                // overloads return.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowYardModel>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardModel>>> GetAll()
            {
                
                // For GetAll both arrays are empty, so the builder is asked for the parameterless
                // GetAll and its function is invoked with no arguments.
                var arguments = new object[] {  };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] {  } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardModel>>> GetByLocation(int locationId)
            {
                
                // GetByLocation takes a single int locationId and reads a list of TowYardModel.
                // Its name string keeps it apart from Get(int id), which has the same parameter
                // type.
                var arguments = new object[] { locationId };
                var func = requestBuilder.BuildRestResultFuncForMethod("GetByLocation", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(Dispatch.Models.TowYardModel towYard)
            {
                
                // Update sends a TowYardModel and yields a bool.
                var arguments = new object[] { towYard };
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(Dispatch.Models.TowYardModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowYardData.Create(Dispatch.Models.TowYardModel towYard)
            {
                
                // The explicit ITowYardData members start here with the same bodies as the public
                // methods above them.
                var arguments = new object[] { towYard };
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(Dispatch.Models.TowYardModel) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowYardData.Delete(int id)
            {
                
                // This explicit Delete uses the same boxed-id array and ("Delete", int) key as the
                // public one.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardNameModel>>> global::Dispatch.DataAccess.ITowYardData.Get(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                
                // This explicit search overload of Get has the same key as its public twin, so
                // both paths select the same request.
                var arguments = new object[] { locations, searchTerm };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardNameModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardNameModel>>> global::Dispatch.DataAccess.ITowYardData.Get(global::System.Collections.Generic.List<int> locations)
            {
                
                // This explicit locations-only Get packs just the list reference.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<Dispatch.Models.TowYardNameModel>>>)func(Client, arguments);
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowYardModel>> global::Dispatch.DataAccess.ITowYardData.Get(int id)
            {
                
                // This explicit single-id Get ends the file. It uses key ("Get", int) and casts to
                // Task<ApiResponse<TowYardModel>>, as the public version does.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) } );
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<Dispatch.Models.TowYardModel>>)func(Client, arguments);
            }
            
        }
    }
}
#pragma warning restore
