namespace JalrorenXml
{
    /// <summary>
    /// Result of a call to the Jalroren service. It is cast by number to and from
    /// JalrorenSRV.EventResult, so both enums keep the same members in the same order.
    /// </summary>
    public enum EventResult
    {
        Nessuno,
        Client_Eccezione,
        Server_InvioCompletato,
        Server_PartitaIvaNonValida
    }
}
