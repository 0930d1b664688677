/*
 * Contract for checking a destination: Initialize takes the path, and the other members report the
 * media type, the writable media and the free space.
 */
using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public interface IMediaValidator:IDisposable
    {
        Boolean Initialize( String destPath );

        MediaType GetMediaType( );

        ArchivalMedia[] GetWritableMedia( );

        Int64 GetAvailableSpace( );
    }
}
