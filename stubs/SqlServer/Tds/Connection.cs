// Part of the SQL Server stand-in (see ../Contract.cs): one client connection. Pre-login and login, then each request
// in turn on this connection's thread; a second thread reads the client's messages, so that an attention cancels the
// running request at once.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using SqlServer.Engine;

namespace SqlServer.Tds
{
    internal sealed class Connection
    {
        private static int lastId;
        private static long lastDescriptor;
        private readonly TcpClient client;
        private readonly Server server;
        private readonly int id = Interlocked.Increment(ref lastId);
        private readonly BlockingCollection<Message> queue = new BlockingCollection<Message>();
        private Stream stream;
        private PacketWriter writer;
        private Session session;
        private Login login;
        private string loginDatabase, reportedDatabase, bulkTable;
        private byte[] descriptor = new byte[8];
        private int attention;

        public Connection(TcpClient client, Server server)
        {
            this.client = client;
            this.server = server;
        }

        /// <summary>An attention has come and not been answered yet: the running request's output stops.</summary>
        public bool AttentionPending => Volatile.Read(ref attention) != 0;

        public string ServerName => login?.ServerName ?? "";

        public void Run()
        {
            string peer = client.Client.RemoteEndPoint.ToString();
            try
            {
                using (client)
                {
                    stream = client.GetStream();
                    writer = new PacketWriter(stream);
                    Message message = Message.Read(stream);
                    if (message != null && message.Type == Message.PreLogin)
                    {
                        // As SQL Server: encryption off agreed, only the login travels in TLS; on, all that follows.
                        byte encryption = Tls.Answer(Tokens.PreLoginEncryption(message.Payload));
                        writer.Bytes(Tokens.PreLogin(encryption));
                        writer.EndMessage();
                        Stream tls = encryption == Tls.EncryptNotSupported ? stream : Tls.Handshake(stream);
                        if (encryption == Tls.EncryptOn) writer = new PacketWriter(stream = tls);
                        message = Message.Read(tls);
                    }
                    if (message == null || message.Type != Message.Login7 || !LogIn(message.Payload, peer)) return;
                    new Thread(ReadMessages) { IsBackground = true, Name = "TDS reader #" + id }.Start();
                    foreach (Message request in queue.GetConsumingEnumerable()) Handle(request);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            catch (Exception e)
            {
                Console.WriteLine("#{0} {1}: connection ended: {2}", id, peer, e);
            }
            finally
            {
                session?.Dispose();
            }
        }

        private bool LogIn(byte[] payload, string peer)
        {
            login = Login.Read(payload);
            string error;
            try
            {
                session = server.Open(login.UserName, login.Password, login.Database, out error);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            if (session == null)
            {
                Console.WriteLine("#{0} {1}: login of '{2}' refused: {3}", id, peer, login.UserName, error);
                Tokens.WriteMessage(writer, 18456, 14, 1, error ?? "Login failed for user '" + login.UserName + "'.", ServerName, "", 1);
                Tokens.WriteDone(writer, Tokens.Done, Tokens.DoneError, 0, 0);
                writer.EndMessage();
                return false;
            }
            loginDatabase = reportedDatabase = session.Database;
            Tokens.WriteEnvChange(writer, Tokens.EnvDatabase, session.Database, "master");
            Tokens.WriteEnvChange(writer, Tokens.EnvCollation, TypeInfo.DefaultCollation, new byte[0]);
            Tokens.WriteEnvChange(writer, Tokens.EnvLanguage, "us_english", "");
            Tokens.WriteLoginAck(writer, login.TdsVersion);
            int size = login.PacketSize < 512 ? 4096 : Math.Min(login.PacketSize, 32767);
            Tokens.WriteEnvChange(writer, Tokens.EnvPacketSize, size.ToString(), "4096");
            Tokens.WriteDone(writer, Tokens.Done, 0, 0, 0);
            writer.EndMessage();
            writer.PacketSize = size;
            Console.WriteLine("#{0} {1}: '{2}' logged in to {3} ({4})", id, peer, login.UserName, session.Database, login.AppName);
            return true;
        }

        private void ReadMessages()
        {
            try
            {
                for (Message message; (message = Message.Read(stream)) != null;)
                {
                    if (message.Type == Message.Attention)
                    {
                        Interlocked.Exchange(ref attention, 1);
                        Cancel();
                    }
                    queue.Add(message);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            finally
            {
                // The client has gone (Mono's SqlClient drops the connection when a command times out): stop its work.
                Cancel();
                queue.CompleteAdding();
            }
        }

        private void Cancel()
        {
            try
            {
                session.Cancel();
            }
            catch (Exception e)
            {
                Console.WriteLine("#{0} cancel failed: {1}", id, e.Message);
            }
        }

        private void Handle(Message message)
        {
            if (message.Type == Message.Attention)
            {
                if (Interlocked.Exchange(ref attention, 0) == 1) AnswerAttention();
                return;
            }
            string text = "";
            var failures = new List<string>();
            try
            {
                if ((message.Status & 0x18) != 0) Reset(keepTransaction: (message.Status & 0x10) != 0);
                switch (message.Type)
                {
                    case Message.SqlBatch:
                        var r = new PayloadReader(message.Payload);
                        r.AllHeaders();
                        text = r.Unicode((message.Payload.Length - r.Position) / 2);
                        string sql = text;
                        Batch(sink =>
                        {
                            if (!BulkLoad.TryReadInsertBulk(sql, out bulkTable) && !BulkLoad.TryAnswerMetadataQuery(sql, session, sink))
                                session.ExecuteBatch(sql, sink);
                        }, text, failures);
                        break;
                    case Message.BulkLoad:
                        text = "bulk load into " + bulkTable;
                        Batch(sink => BulkLoad.Load(message.Payload, bulkTable, session, sink), text, failures);
                        break;
                    case Message.Rpc:
                        List<RpcCall> calls = RpcCall.ReadAll(message.Payload, out _);
                        for (int i = 0; i < calls.Count && !AttentionPending; i++)
                        {
                            text = Call(calls[i], i < calls.Count - 1, failures);
                        }
                        break;
                    case Message.TransactionManager:
                        text = Transaction(TransactionRequest.Read(message.Payload), failures);
                        break;
                    default:
                        throw new NotSupportedException("TDS message type " + message.Type + " is not supported");
                }
            }
            catch (Exception e) when (!(e is IOException || e is SocketException || e is ObjectDisposedException))
            {
                failures.Add(e.GetType().Name + ": " + e.Message);
                if (!AttentionPending)
                {
                    Tokens.WriteMessage(writer, 50000, 16, 1, e.Message, ServerName, "", 1);
                    Tokens.WriteDone(writer, Tokens.Done, Tokens.DoneError, 0, 0);
                }
            }
            if (Interlocked.Exchange(ref attention, 0) == 1) AnswerAttention();
            else writer.EndMessage();
            string request = text.Length > 300 ? text.Substring(0, 300) + "..." : text;
            foreach (string failure in failures)
                Console.WriteLine("#{0} request failed: {1} | {2}", id, failure, request.Replace('\r', ' ').Replace('\n', ' '));
        }

        private void Batch(Action<ResultWriter> run, string text, List<string> failures)
        {
            var sink = new ResultWriter(this, writer, false, null);
            bool wasInTransaction = session.InTransaction;
            run(sink);
            ReportChanges(wasInTransaction, text);
            sink.EndBatch();
            if (sink.Failed) failures.Add(sink.FirstError);
        }

        // One procedure call of an RPC request; sp_executesql goes to the engine as a statement with its parameters.
        private string Call(RpcCall call, bool moreCalls, List<string> failures)
        {
            var sink = new ResultWriter(this, writer, true, call.Parameters);
            bool wasInTransaction = session.InTransaction;
            string text = call.Name;
            string name = call.Name.Substring(call.Name.LastIndexOf('.') + 1).Trim('[', ']');
            if (string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase) && call.Parameters.Count > 0)
            {
                text = call.Parameters[0].Value as string ?? "";
                List<Parameter> parameters = call.Parameters.Count > 2 ? call.Parameters.GetRange(2, call.Parameters.Count - 2) : new List<Parameter>();
                session.ExecuteSql(text, parameters, sink);
            }
            else session.ExecuteProcedure(call.Name, call.Parameters, sink);
            ReportChanges(wasInTransaction, text);
            sink.EndCall(moreCalls);
            if (sink.Failed) failures.Add(sink.FirstError);
            return text;
        }

        private string Transaction(TransactionRequest request, List<string> failures)
        {
            var sink = new ResultWriter(this, writer, false, null);
            string text = request.Kind == TransactionRequest.Begin ? "begin transaction" : request.Kind == TransactionRequest.Save ? "save transaction"
                : request.Kind == TransactionRequest.Commit ? "commit transaction" : "rollback transaction";
            bool wasInTransaction = session.InTransaction;
            if (request.Kind == TransactionRequest.Begin)
            {
                if (!session.InTransaction) session.BeginTransaction();
            }
            else if (request.Kind == TransactionRequest.Save || request.Kind == TransactionRequest.Rollback && !string.IsNullOrEmpty(request.Name))
            {
                text += " [" + request.Name + "]";
                session.ExecuteBatch(text, sink);
            }
            else if (!session.InTransaction)
            {
                bool commit = request.Kind == TransactionRequest.Commit;
                sink.Error(commit ? 3902 : 3903, 16, 1, "The " + (commit ? "COMMIT" : "ROLLBACK") + " TRANSACTION request has no corresponding BEGIN TRANSACTION.", "", 1);
            }
            else if (request.Kind == TransactionRequest.Commit) session.Commit();
            else session.Rollback();
            ReportChanges(wasInTransaction, text);
            if (request.BeginNew && !sink.Failed && !session.InTransaction)
            {
                session.BeginTransaction();
                ReportChanges(false, text);
            }
            if (!AttentionPending) Tokens.WriteDone(writer, Tokens.Done, sink.Failed ? Tokens.DoneError : 0, 0, 0);
            if (sink.Failed) failures.Add(sink.FirstError);
            return text;
        }

        /// <summary>Sends ENVCHANGE for a new current database and for a transaction that began or ended during a request.</summary>
        private void ReportChanges(bool wasInTransaction, string text)
        {
            ReportDatabase(writer, session.Database);
            bool inTransaction = session.InTransaction;
            if (inTransaction && !wasInTransaction)
            {
                descriptor = BitConverter.GetBytes(Interlocked.Increment(ref lastDescriptor));
                Tokens.WriteEnvChange(writer, Tokens.EnvBegin, descriptor, new byte[0]);
            }
            else if (!inTransaction && wasInTransaction)
            {
                bool rollback = text.IndexOf("rollback", StringComparison.OrdinalIgnoreCase) >= 0;
                Tokens.WriteEnvChange(writer, rollback ? Tokens.EnvRollback : Tokens.EnvCommit, new byte[0], descriptor);
                descriptor = new byte[8];
            }
        }

        public void ReportDatabase(PacketWriter w, string database)
        {
            if (string.IsNullOrEmpty(database) || database == reportedDatabase) return;
            Tokens.WriteEnvChange(w, Tokens.EnvDatabase, database, reportedDatabase);
            reportedDatabase = database;
        }

        // A pooled connection handed out again: the client takes it to be back in its login database, out of any transaction.
        private void Reset(bool keepTransaction)
        {
            if (session.InTransaction && !keepTransaction)
            {
                session.Rollback();
                descriptor = new byte[8];
            }
            if (!string.Equals(session.Database, loginDatabase, StringComparison.OrdinalIgnoreCase))
                session.ExecuteBatch("USE [" + loginDatabase + "]", new ResultWriter(this, new PacketWriter(Stream.Null), false, null));
            reportedDatabase = loginDatabase;
        }

        private void AnswerAttention()
        {
            Tokens.WriteDone(writer, Tokens.Done, Tokens.DoneAttention, 0, 0);
            writer.EndMessage();
        }
    }
}
