// Starts the stand-in game server: dotnet run --project stubs/Server --urls http://127.0.0.1:5080
GameServer.Build(args).Run();
