/*
 * Networking contracts. A facade loads an assembly, opens and closes channels and is pumped by
 * Update. Channels post outgoing packets, read received messages and report begin, error and close
 * events. A cipher encrypts a packet into a byte buffer and decrypts raw bytes into a queue of
 * messages.
 */
using Swift.Infra.Network;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Swift.Infra
{
    public delegate void OnMessage(IChannel channel);

    public interface IFacade : IDisposable
    {
        void Load(string dllFileName, string rootClassName, string codeFieldName);

        IChannel TryConnect(string ip, int port);

        IChannel TryConnect(string ip, int port, OnMessage callback, ISynchronizeInvoke component);

        IChannel TryConnectEx(string ip, int port, bool handshake, bool encrypt);

        void TryDisconnect(IChannel channel);

        void Terminate();

        void Update();
    }

    public interface ICipher
    {
        void Initialize(object[] arguments);

        int Encrypt(object packet, byte[] buffer, int size);

        /// <summary>
        /// Returns a queue, so one decrypted buffer can produce any number of messages.
        /// </summary>
        Queue<Message> Decrypt(byte[] buffer, int size);
    }

    public interface IChannel
    {
        void OnBegin();

        void OnError(int error);

        void OnClose();

        void TryClose();

        void Post(object packet);

        Message Read();

        void SetReceiver(OnMessage callback, ISynchronizeInvoke component);

        void OnBackGround(bool bBack);

        ServerTime GetServerTime();
    } 
}
