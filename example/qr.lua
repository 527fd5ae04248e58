-- Makes the QR code of the text it is handed at level Q (2), and returns it.
local text = ... or "Hello from Lua"
local generator = CS.QRCoder.QRCodeGenerator()
local data = generator:CreateQrCode(text, 2)
generator:Dispose()
return data
