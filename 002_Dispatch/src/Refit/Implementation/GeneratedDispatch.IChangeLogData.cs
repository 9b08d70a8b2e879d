/*
 * Fetches change-log entries over HTTP. Get(entity, id) packs its string and int into an array and
 * has the request builder produce the matching request function. It runs that function on Client
 * and casts the result to Task<ApiResponse<List<ChangeLogDto>>>. Both a public form and an
 * explicit IChangeLogData form share that body.
 */
using Common.DTOs.ChangeLog;
using Refit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Refit.Implementation
{
    partial class GeneratedDispatch
    {
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [Obfuscation(Exclude = true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIChangeLogData : global::Dispatch.DataAccess.IChangeLogData
        {
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores both dependencies without null checks; a null builder fails only when Get
            /// runs.
            /// </summary>
            public DispatchDataAccessIChangeLogData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public Task<ApiResponse<List<ChangeLogDto>>> Get(string entity, int id)
            {
                var arguments = new object[] { entity, id };
                // Get(s, 9) builds {s, 9} with types {string, int}, so entity must come first. A
                // null entity is put in the array unchanged.
                return (Task<ApiResponse<List<ChangeLogDto>>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string), typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<List<ChangeLogDto>>> global::Dispatch.DataAccess.IChangeLogData.Get(string entity, int id)
            {
                var arguments = new object[] { entity, id };
                // Callers using IChangeLogData reach this copy, so it must keep the same name and
                // Type array as the public Get above.
                return (Task<ApiResponse<List<ChangeLogDto>>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string), typeof(int) })(Client, arguments);
            }
        }
    }
}
