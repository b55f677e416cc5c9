/*
 * Reminder delivery methods: Email 44919, Phone 44920, and Mail, AutoEmail, SMS and Telepathy at
 * 44944 to 44947.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ReminderMethod
    {
        AutoEmail = 44945,
        Email = 44919,
        Mail = 44944,
        Phone = 44920,
        SMS = 44946,
        Telepathy = 44947,
    };
}
