/*
 * Declares COM dispatch interfaces through which managed code reads and writes a phone record's
 * string properties and adds entries to a phone collection. The runtime routes each call to the
 * COM object by its DispId, so every accessor must carry the same DispId as its property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

#pragma warning disable 1591

namespace WT_USView
{
     #region Dispatch Interface _Phone

    /// <summary>
    /// ID uses DispId 0, the COM default member, which matches the DefaultMember attribute, so
    /// late-bound callers reading the object's value get ID.
    /// </summary>
    [ComImport]
    [Guid("4402FF10-AF67-4285-A56C-19E1805A0757")]
    [DefaultMember("ID")]
    public interface _Phone
    {
    
    [DispId(1745027076)]
    string PhoneType
    {
      // Getters marshal the returned BSTR into a .NET string, and setters pass the string in as a
      // BSTR.
      [DispId(1745027076)]
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(1745027076)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      set;
    }

    [DispId(1745027075)]
    string PhoneNumber
    {
      [DispId(1745027075)]
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(1745027075)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      set;
    }

    [DispId(0)]
    string ID
    {
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      get;
      [DispId(0)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      set;
    }
    }

    #endregion
	#region Dispatch Interface _Phones

    /// <summary>
    /// Callers can enumerate the collection through IEnumerable.
    /// </summary>
    [ComImport]
    [Guid("C7E973FA-F807-4ED0-A1D0-6D67C8E7042B")]
    [DefaultMember("Item")]
    public interface _Phones : System.Collections.IEnumerable
    {
    
    /// <summary>
    /// Item is marshalled in both directions, so after the call the caller's reference may point to
    /// whatever object the COM side returns.
    /// </summary>
    [DispId(1610809346)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    void AddPhone([In, Out, MarshalAs(UnmanagedType.Interface)] ref Phone Item);
}

    #endregion
}
