// Stand-in for the servers the game talks to, the store's pages and the cross promotion's: serves
// the files of a folder on 127.0.0.1 for GET and POST, with "{server}" in a text file replaced by
// this server's own address.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class Server
{
	// Arguments: the port (8080), the folder (www/ beside the program).
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		Start(port, args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "www"));
		Console.WriteLine("Serving at http://127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}

	public static void Start(int port, string folder)
	{
		string address = "http://127.0.0.1:" + port;
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(address + "/");
		listener.Start();
		Task.Run(() =>
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string file = Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/'));
				byte[] body = new byte[0];
				if (!File.Exists(file))
					context.Response.StatusCode = 404;
				else if (Path.GetExtension(file) == ".png")
					body = File.ReadAllBytes(file);
				else
					body = Encoding.UTF8.GetBytes(File.ReadAllText(file).Replace("{server}", address));
				Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + context.Response.StatusCode);
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		});
	}
}
