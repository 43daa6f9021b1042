namespace JalrorenXml
{
    /// <summary>
    /// Esito di una chiamata al servizio Jalroren. Si converte per numero da e verso
    /// JalrorenSRV.EventResult: i due enum tengono gli stessi membri nello stesso ordine.
    /// </summary>
    public enum EventResult
    {
        Nessuno,
        Client_Eccezione,
        Server_InvioCompletato,
        Server_PartitaIvaNonValida
    }
}
