/*
 * Sends calendar-event operations over HTTP. The constructor stores an HttpClient and an
 * IRequestBuilder. Each method packs its parameters into an object array and asks the builder for
 * the request function identified by method name and parameter types. It invokes that function on
 * Client and casts the object result to Task<ApiResponse<T>>. Every operation exists as a public
 * method and as an explicit ICalendarData member with an identical body, so a change to one must
 * be repeated in the other.
 */
using Common.DTOs.Calendar;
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
        /// <summary>
        /// These attributes only change how tools treat the class: coverage measurement, debugger
        /// stepping and editor listings.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [Obfuscation(Exclude = true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessICalendarData : global::Dispatch.DataAccess.ICalendarData
        {
            /// <summary>
            /// Handed unchanged to each function the builder returns; this class holds it but never
            /// configures it.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Neither argument is checked. A null requestBuilder throws NullReferenceException at
            /// the first call, not at construction.
            /// </summary>
            public DispatchDataAccessICalendarData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public Task<ApiResponse<int>> Create(CalendarEventDto calendarEvent)
            {
                var arguments = new object[] { calendarEvent };
                // The event DTO is the only argument, and the single-entry Type array
                // {CalendarEventDto} is what the builder matches against.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(CalendarEventDto) })(Client, arguments);
            }

            Task<ApiResponse<int>> global::Dispatch.DataAccess.ICalendarData.Create(CalendarEventDto calendarEvent)
            {
                var arguments = new object[] { calendarEvent };
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(CalendarEventDto) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                // Delete and Get share the Type array {int}; only the name string separates them.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.ICalendarData.Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<CalendarEventDto>> Get(int id)
            {
                var arguments = new object[] { id };
                // The cast expects one CalendarEventDto wrapped in ApiResponse; a function
                // producing another task type would make it throw.
                return (Task<ApiResponse<CalendarEventDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<CalendarEventDto>> global::Dispatch.DataAccess.ICalendarData.Get(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<CalendarEventDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<IList<CalendarEventDto>>> GetEvents(int locationId, int month, int year)
            {
                var arguments = new object[] { locationId, month, year };
                // GetEvents(3, 7, y) builds {3, 7, y} with types {int, int, int}, so position
                // alone says which int is the location, the month and the year. No range check on
                // month happens here; any int is forwarded.
                return (Task<ApiResponse<IList<CalendarEventDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetEvents", new Type[] { typeof(int), typeof(int), typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<IList<CalendarEventDto>>> global::Dispatch.DataAccess.ICalendarData.GetEvents(int locationId, int month, int year)
            {
                var arguments = new object[] { locationId, month, year };
                // The interface route for GetEvents; the cast names IList, not List, matching the
                // declared return type.
                return (Task<ApiResponse<IList<CalendarEventDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetEvents", new Type[] { typeof(int), typeof(int), typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> Update(CalendarEventDto calendarEvent)
            {
                var arguments = new object[] { calendarEvent };
                // Update returns a bool result where Create returns an int, so the two casts
                // differ and each must follow its interface member.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(CalendarEventDto) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.ICalendarData.Update(CalendarEventDto calendarEvent)
            {
                var arguments = new object[] { calendarEvent };
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(CalendarEventDto) })(Client, arguments);
            }
        }
    }
}
