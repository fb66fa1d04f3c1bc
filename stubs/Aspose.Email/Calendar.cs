// Stand-in for the Aspose.Email library (paid licence, not used), written for this program.
// This file: the save formats of appointments (the writing is in MapiItems.cs).
namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat { Ics, Msg }
}
