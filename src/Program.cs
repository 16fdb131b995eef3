using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;

class Program
{
    static string zipFileUrl;
    static string extractPath;
    static string zipFilePath;
    static string exeFilePath;

    static async Task Main()
    {
        // Set the URL of the ZIP file and the path where you want to extract it
        zipFileUrl = "http://downloads.example/minecraft/not_minecraft/DNLD/JavaClicker/Game.zip";
        // Game files live beside the launcher's own executable.
        extractPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Files");
        zipFilePath = Path.Combine(extractPath, "Game.zip");
        exeFilePath = Path.Combine(extractPath, "Game.exe");

        // Check if the directory exists
        if (Directory.Exists(extractPath))
        {
            Console.WriteLine("Game files already exist.");

            // Prompt the user if they want to update and download the files again
            Console.WriteLine("Do you want to update and download the files again? (y/n)");
            string userInput = Console.ReadLine();

            // Any answer other than "y" (in any case) launches the existing files.
            if (userInput.ToLower() == "y")
            {
                try
                {
                    // Delete and recreate, so the download has an existing directory to write
                    // Game.zip into and no old files survive.
                    Directory.Delete(extractPath, true);
                    Directory.CreateDirectory(extractPath);

                    Console.WriteLine("Redownloading game files...");
                    await DownloadAndLaunchGame(zipFileUrl, zipFilePath, extractPath, exeFilePath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message);
                }
            }
            else
            {
                // Launch the game after user chooses "no"
                LaunchGame(exeFilePath);
            }
        }
        else
        {
            Console.WriteLine("Directory does not exist. Creating directory and downloading game files...");
            try
            {
                // Create the directory
                Directory.CreateDirectory(extractPath);

                // Download, extract and launch the game
                await DownloadAndLaunchGame(zipFileUrl, zipFilePath, extractPath, exeFilePath);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }

        // Keep the console window open
        Console.ReadLine();
    }

    /// <summary>
    /// Catches every exception itself, so failures here are printed and never reach the catch
    /// blocks in Main. The executable is checked before LaunchGame is called, so that method's
    /// redownload branch is not reached from here.
    /// </summary>
    static async Task DownloadAndLaunchGame(string zipFileUrl, string zipFilePath, string extractPath, string exeFilePath)
    {
        try
        {
            // Create a WebClient to download the ZIP file
            using (WebClient client = new WebClient())
            {
                await client.DownloadFileTaskAsync(new Uri(zipFileUrl), zipFilePath);
            }

            Console.WriteLine("Game files downloaded successfully!");

            // Extract the contents of the ZIP file
            Console.WriteLine("Extracting game files...");
            // Game.zip stays inside extractPath. Overwrite lets archive entries replace files
            // already there instead of throwing.
            ZipFile.ExtractToDirectory(zipFilePath, extractPath, true);

            Console.WriteLine("Game files extracted successfully!");

            // A download without the executable is a failed one, not one to download again
            if (!File.Exists(exeFilePath))
            {
                throw new FileNotFoundException("Executable file not found in the game files.", exeFilePath);
            }

            // Launch the game
            LaunchGame(exeFilePath);
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error: " + ex.Message);
        }
    }

    /// <summary>
    /// async void, so callers cannot await it. A redownload started here runs unawaited while Main
    /// falls through to its final ReadLine, which keeps the process alive. The redownload reads the
    /// static fields, so Main must set them before any call.
    /// </summary>
    static async void LaunchGame(string exeFilePath)
    {
        if (File.Exists(exeFilePath))
        {
            try
            {
                // Launch the game
                Process.Start(exeFilePath);

                Console.WriteLine("The game has launched successfully!");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }
        else
        {
            // Executable file not found, redownload the game files
            Console.WriteLine("Executable file not found. Redownloading the game files...");
            await DownloadAndLaunchGame(zipFileUrl, zipFilePath, extractPath, exeFilePath);
        }
    }
}
