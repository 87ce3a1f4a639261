// Stand-in for the real-time relay (signalling server) that 003's CSSocketService connects to.
// Socket.IO on Engine.IO v3 (allowEIO3), the protocol SocketIoClientDotNet 1.0.5 speaks.
// A client connects with ?account=<login account>. Each "message" it sends is the JSON text of a
// SocketInfo {fromAccount, data}, data being the JSON text of a JsonSocketParamBody
// {msgId, fromAccount, toAccounts, msgRandom, content: {type, data}}; the relay passes that text
// unchanged to every connection of each account in toAccounts (not back to the sending
// connection). When an account connects a second time, its older connections get a message of
// type 408 (MSG_Socket_ACCOUNT_REPEATED_LOGIN) from the relay.
// Usage: node server.js [port]   (default 3000, listens on 127.0.0.1)
const http = require('http');
const { Server } = require('socket.io');

const EVENT_MESSAGE = 'msg';
const ACCOUNT_REPEATED_LOGIN = '408';
const port = Number(process.argv[2] || 3000);
const accounts = new Map(); // account -> Set of sockets
let relayMsgId = 0;

const server = http.createServer();
const io = new Server(server, { allowEIO3: true });

function relayMessage(account, type) {
  const body = {
    msgId: 'relay-' + (++relayMsgId),
    fromAccount: '',
    toAccounts: [account],
    msgRandom: String(Math.floor(Math.random() * 1e9)),
    content: { type: type, data: {} }
  };
  return JSON.stringify({ fromAccount: '', data: JSON.stringify(body) });
}

io.on('connection', (socket) => {
  const account = String(socket.handshake.query.account || '');
  const older = accounts.get(account) || new Set();
  for (const s of older) {
    s.emit(EVENT_MESSAGE, relayMessage(account, ACCOUNT_REPEATED_LOGIN));
  }
  older.add(socket);
  accounts.set(account, older);
  console.log(`connected ${account} (${older.size})`);

  socket.on(EVENT_MESSAGE, (text) => {
    let body;
    try {
      body = JSON.parse(JSON.parse(text).data);
    } catch (e) {
      console.log(`dropped a message from ${account}: ${e.message}`);
      return;
    }
    for (const to of body.toAccounts || []) {
      for (const s of accounts.get(to) || []) {
        if (s !== socket) {
          s.emit(EVENT_MESSAGE, text);
        }
      }
    }
    console.log(`relayed ${body.content && body.content.type} from ${account} to ${(body.toAccounts || []).join(',')}`);
  });

  socket.on('disconnect', () => {
    const set = accounts.get(account);
    if (set) {
      set.delete(socket);
      if (set.size === 0) {
        accounts.delete(account);
      }
    }
  });
});

server.listen(port, '127.0.0.1', () => console.log(`SignalServer listening on 127.0.0.1:${port}`));
