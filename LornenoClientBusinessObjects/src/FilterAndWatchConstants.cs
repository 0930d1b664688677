/*
 * Declares callbacks raised when configuration sections change. Filters, reference pools and watch
 * locations arrive as arrays, while membership, scheduler, device and reserved settings arrive as
 * single objects. There are also notifications for the last-arbussed time, a scan path and a
 * server status string.
 */
using System;

using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void OnFiltersChangeHandler(ConfigFilter[] arrFilters);
    /// <summary>
    /// Among these handlers, only this one also receives a sender.
    /// </summary>
    public delegate void OnLastArbussedTimeChangeHandler(object sender, DateTime dtLastArbussed);
    public delegate void OnMemberShipChangeHandler(ConfigMemberShip objConfigMemberShip);
    public delegate void OnReferencePoolChangeHandler(ConfigRefPool[] arrConfigRefPool);
    public delegate void OnScanHandler(string Path);
    public delegate void OnSchedulerChangeHandler(ConfigScheduler objConfigScheduler);
    public delegate void OnWatchLocationsChangeHandler(ConfigWatchLocation[] arrWatchLocations);
    public delegate void OnDeviceInformationChangeHandler(ConfigDeviceInformation objConfigDeviceInformation);
    public delegate void OnReservedInformationChangeHandler(ConfigReserved objConfigReserved);
    public delegate void OnServerImageDSHandler(string status);
    
}
