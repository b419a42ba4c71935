/// <summary>
/// This interface is used as definition of OnPhotonSerialize methods called by PUN when observing something.
/// </summary>
/// <remarks>
/// Implementing OnPhotonSerializeView is preferred.
///
/// GameObjects might implement multiple IPunObservable components.
/// Each IPunObservable uses a unique 'viewID' + 'component index' to send messages to the same IPunObservable on the receiving side. This allows routing of messages when dealing with multiple IPunObservable.
///
/// This interface makes message sending and receiving easy. You just have to implement the OnPhotonSerializeView method.
/// But as you automatically get a PhotonStream and PhotonMessageInfo, you can also write messages manually.
///
/// If you find messages/IPunObservable not suiting your needs, you could check out <a href="https://doc.photonengine.com/en/pun/current/reference/rpcs-and-raiseevent">RPCs and RaiseEvent</a>.
/// </remarks>
public interface IPunObservable
{
    /// <summary>
    /// Called by PUN several times per second, so that your script can write and read synchronization data for the PhotonView.
    /// </summary>
    /// <remarks>
    /// This method will be called in scripts that are assigned as Observed component of a PhotonView.<br/>
    /// PhotonNetwork.SerializationRate affects how often this method is called.<br/>
    /// PhotonNetwork.SendRate affects how often packages are sent by this client.<br/>
    ///
    /// Implementing this method, you can customize which data a PhotonView regularly synchronizes.<br/>
    /// Your code defines what is being sent (content) and how your data is used by receiving clients.
    ///
    /// Unlike other callbacks, <i>OnPhotonSerializeView only gets called when it is assigned to a PhotonView</i> as PhotonView.observed script.
    ///
    /// To make use of this method, the PhotonStream is essential. It will be in "writing" mode" on the client that controls a PhotonView
    /// (PhotonStream.isWriting == true) and in "reading mode" on the remote clients that just receive that the controlling client sends.
    ///
    /// If you skip writing any value into the stream, PUN will skip the update. Used carefully, this can conserve bandwidth and messages (which have a limit per room/second).
    ///
    /// Note that OnPhotonSerializeView is not called on remote clients when the sender does not send any update. This can't be used as "x-times per second Update()".
    /// </remarks>
    /// <example>
    /// <code>
    /// public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    /// {
    ///     Vector3 pos = new Vector3();
    ///     if (stream.isWriting)
    ///     {
    ///         // We own this player: send the others our data
    ///         stream.SendNext((int)control.fireCounter);
    ///         stream.SendNext((int)control.dashCounter);
    ///         stream.Serialize(ref pos);
    ///     }
    ///     else
    ///     {
    ///         // Network player, receive data
    ///         control.fireCounter = (int)stream.ReceiveNext();
    ///         control.dashCounter = (int)stream.ReceiveNext();
    ///         stream.Serialize(ref pos);
    ///     }
    /// }
    /// </code>
    /// </example>
    /// <seealso cref="PhotonStream"/>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
