#!/usr/bin/env python3
# An SMTP server for CEmailTests (Debian's python3-aiosmtpd): listens on 127.0.0.1:PORT, accepts
# AUTH LOGIN / PLAIN of USER:PASSWORD (without TLS) and writes each message it receives to
# OUTDIR/N.eml, headed by X-Sink-* lines (authenticated user, envelope sender and recipients).
# Usage: smtp-sink.py PORT OUTDIR USER PASSWORD   (prints "listening PORT" when ready)
import asyncio, os, sys
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult, LoginPassword

iPort, sOutDir, sUser, sPassword = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
os.makedirs(sOutDir, exist_ok=True)

def fAuthenticator(oServer, oSession, oEnvelope, sMechanism, oAuthData):
	bOk = isinstance(oAuthData, LoginPassword) and oAuthData.login.decode() == sUser and oAuthData.password.decode() == sPassword
	return AuthResult(success=bOk, handled=False, auth_data=oAuthData)

class CHandler:
	iCount = 0
	async def handle_DATA(self, oServer, oSession, oEnvelope):
		CHandler.iCount += 1
		sUserName = oSession.auth_data.login.decode() if oSession.authenticated and isinstance(oSession.auth_data, LoginPassword) else ""
		with open(os.path.join(sOutDir, "%d.eml" % CHandler.iCount), "wb") as oFile:
			oFile.write(("X-Sink-Auth: %s\r\nX-Sink-From: %s\r\nX-Sink-To: %s\r\n" % (sUserName, oEnvelope.mail_from, ",".join(oEnvelope.rcpt_tos))).encode())
			oFile.write(oEnvelope.original_content or oEnvelope.content)
		return "250 Message accepted for delivery"

oController = Controller(CHandler(), hostname="127.0.0.1", port=iPort, authenticator=fAuthenticator, auth_require_tls=False)
oController.start()
print("listening %d" % iPort, flush=True)
try:
	sys.stdin.read()
finally:
	oController.stop()
