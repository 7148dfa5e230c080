/*
 * Checks CPelbeRex through IPelbeRex: each of the three calls reads a JSON array of objects and
 * yields two index-aligned string arrays in array order, with the tests expecting property names
 * matched in any case and a missing property giving null at its index. The theories go through
 * Call to check that JSON null, malformed text or a non-array give two empty arrays, while a null
 * string throws.
 */
using System;
using PelbeRex;
using Xunit;

public class CPelbeRexTests
{
    private readonly IPelbeRex rex = new CPelbeRex();

    [Fact]
    public void PassengerTypesComeIndexAlignedInJsonOrder()
    {
        // The second object has no Description, so its slot is null while CHD still sits at index
        // 1.
        rex.GetPassengerTypeDetails("[{\"Code\":\"ADT\",\"Description\":\"Adult\"},{\"code\":\"CHD\"}]", out var codes, out var descriptions);
        Assert.Equal(new[] { "ADT", "CHD" }, codes);
        Assert.Equal(new[] { "Adult", null }, descriptions);
    }

    [Fact]
    public void CarriersComeIndexAlignedInJsonOrder()
    {
        rex.GetCarrierDetails("[{\"CODE\":\"BA\",\"name\":\"British Airways\"},{\"Name\":\"No code\"}]", out var codes, out var names);
        // A missing code gives null instead of dropping the entry, so the names stay aligned.
        Assert.Equal(new[] { "BA", null }, codes);
        Assert.Equal(new[] { "British Airways", "No code" }, names);
    }

    [Fact]
    public void LocationsComeIndexAlignedInJsonOrder()
    {
        rex.GetLocationDetails("[{\"Code\":\"LHR\",\"Name\":\"London Heathrow\"},{\"code\":\"CDG\",\"NAME\":\"Paris\"}]", out var codes, out var names);
        Assert.Equal(new[] { "LHR", "CDG" }, codes);
        Assert.Equal(new[] { "London Heathrow", "Paris" }, names);
    }

    private void Call(string call, string json, out string[] first, out string[] second)
    {
        // Any call name other than these two goes to locations.
        if (call == "passengers") rex.GetPassengerTypeDetails(json, out first, out second);
        else if (call == "carriers") rex.GetCarrierDetails(json, out first, out second);
        else rex.GetLocationDetails(json, out first, out second);
    }

    [Theory]
    [InlineData("passengers", "null")]
    [InlineData("carriers", "null")]
    [InlineData("locations", "null")]
    [InlineData("passengers", "[{\"Code\":")]
    [InlineData("carriers", "not json")]
    [InlineData("locations", "{\"Code\":\"LHR\"}")]
    public void NullOrMalformedJsonGivesEmptyArrays(string call, string json)
    {
        Call(call, json, out var first, out var second);
        Assert.Empty(first);
        Assert.Empty(second);
    }

    [Theory]
    [InlineData("passengers")]
    [InlineData("carriers")]
    [InlineData("locations")]
    public void NullStringPropagates(string call)
    {
        // A null string differs from the JSON text "null", which gives empty arrays instead of an
        // exception.
        Assert.Throws<ArgumentNullException>(() => Call(call, null, out _, out _));
    }
}
