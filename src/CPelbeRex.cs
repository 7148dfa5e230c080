/*
 * Exposes JSON parsing to COM clients by reading a JSON array into a list of small records and
 * splitting two string properties into parallel output arrays. Each method handles one record type
 * and keeps no state, so calls can come in any order. Malformed input or a JSON null gives two
 * empty arrays rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using Newtonsoft.Json;

namespace PelbeRex
{
    /// <summary>
    /// COM interface for SYSALIX Json Parser
    /// </summary>
    [ComVisible(true)]
    [Guid("36FF61E2-B635-4F69-8D2B-87BEFE8CD489")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPelbeRex
    {
        /// <summary>
        /// In each method, element i of both output arrays comes from the same JSON array element.
        /// </summary>
        void GetPassengerTypeDetails(string jsonContent, out string[] codes, out string[] descriptions);
        void GetCarrierDetails(string jsonContent, out string[] codes, out string[] names);
        void GetLocationDetails(string jsonContent, out string[] codes, out string[] names);
    }

    /// <summary>
    /// COM Class for PelbeRex - Parses JSON content for passenger types, carriers and locations
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3D1D4CDF-F938-465D-91DB-015FED145008")]
    [ProgId("PelbeRex.CPelbeRex")]
    public class CPelbeRex : IPelbeRex
    {

        public void GetPassengerTypeDetails(string jsonContent, out string[] codes, out string[] descriptions)
        {
            try
            {
                // A JSON null yields a null list, handled next; an object or scalar where an array
                // is expected throws a JsonException subclass and lands in the catch.
                var passengerTypes = JsonConvert.DeserializeObject<List<PassengerType>>(jsonContent);
                if (passengerTypes == null)
                {
                    codes = new string[0];
                    descriptions = new string[0];
                    return;
                }
                // Both projections walk the same list in order, so the arrays have equal length;
                // an element lacking a property contributes a null entry.
                codes = passengerTypes.Select(x => x.Code).ToArray();
                descriptions = passengerTypes.Select(x => x.Description).ToArray();
            }
            catch (JsonException)
            {
                // Empty arrays here mean the caller cannot tell malformed JSON apart from an empty
                // array "[]".
                codes = new string[0];
                descriptions = new string[0];
            }
        }
        public void GetCarrierDetails(string jsonContent, out string[] codes, out string[] names)
        {
            try
            {
                // Same flow as GetPassengerTypeDetails, projecting Code and Name.
                var carriers = JsonConvert.DeserializeObject<List<Carrier>>(jsonContent);
                if (carriers == null)
                {
                    codes = new string[0];
                    names = new string[0];
                    return;
                }
                codes = carriers.Select(x => x.Code).ToArray();
                names = carriers.Select(x => x.Name).ToArray();
            }
            catch (JsonException)
            {
                codes = new string[0];
                names = new string[0];
            }
        }
        public void GetLocationDetails(string jsonContent, out string[] codes, out string[] names)
        {
            try
            {
                // Same flow as GetCarrierDetails, for Location records.
                var locations = JsonConvert.DeserializeObject<List<Location>>(jsonContent);
                if (locations == null)
                {
                    codes = new string[0];
                    names = new string[0];
                    return;
                }
                codes = locations.Select(x => x.Code).ToArray();
                names = locations.Select(x => x.Name).ToArray();
            }
            catch (JsonException)
            {
                codes = new string[0];
                names = new string[0];
            }
        }
    }

    public class PassengerType
    {
        /// <summary>
        /// Newtonsoft matches JSON keys to these properties case-insensitively by default, so
        /// "code" also fills Code.
        /// </summary>
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class Carrier
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class Location
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
