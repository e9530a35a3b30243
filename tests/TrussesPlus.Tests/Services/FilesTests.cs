/*
 * Tests SaveLoadService against real temporary files. A saved template model must load back with
 * the same name, geometry, laterals and safety factor, and must be listed as the last file. A text
 * file, a file holding another serialized type, and a path that runs through a file must all be
 * refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using MathLib.Tools;
using TP_Common.Enums;
using TP_Models.Structural;
using TP_Services.Files;
using TP_Services.Templates;
using Xunit;

namespace TrussesPlus.Tests.Services
{
    public class FilesTests
    {
        [Fact]
        public void A_saved_project_opens_as_the_same_model_and_becomes_the_last_file()
        {
            Units.Length = Units.SystemUnits.M;
            Structure model = TemplatesTests.Create(new TemplatesService(), AppTypes.Templates.PRATT, false);
            model.Name = "hall roof";
            model.SetSafetyFactorValue("gGMax", 1.2);
            FakeSettings settings = new FakeSettings();
            ISaveLoadService svc = new SaveLoadService(settings);
            string path = TestData.TempFile("." + Defaults.APP_EXTENSION);

            Assert.True(svc.Save(model, path));
            Structure back = svc.Load(path);

            Assert.Equal("hall roof", back.Name);
            Assert.Equal(model.Template, back.Template);
            Assert.Equal(model.Nodes.Count, back.Nodes.Count);
            Assert.Equal(model.Beams.Count, back.Beams.Count);
            Assert.Equal(model.GetNode(5).X, back.GetNode(5).X);
            Assert.Equal(model.Laterals, back.Laterals);
            Assert.Equal(1.2, back.GetSafetyFactorValue("gGMax"));
            // The fresh FakeSettings holds only this save, so the recent list contains just this
            // path. Passing true returns file names only.
            Assert.Equal(new List<string> { path }, svc.LoadLast());
            Assert.Equal(new List<string> { Path.GetFileName(path) }, svc.LoadLast(true));
        }

        [Fact]
        public void A_broken_project_file_or_an_unwritable_path_is_refused()
        {
            ISaveLoadService svc = new SaveLoadService(new FakeSettings());
            string path = TestData.TempFile(".wtrp");
            File.WriteAllText(path, "not a project");
            Assert.ThrowsAny<Exception>(() => svc.Load(path));

            // a file holding another type than the model's: that type is never built
            using (FileStream fs = File.Create(path))
#pragma warning disable SYSLIB0011
                new BinaryFormatter().Serialize(fs, new Foreign());
#pragma warning restore SYSLIB0011
            // Foreign's deserialization constructor sets the static Built flag. A false flag after
            // the throw shows the load rejected the stream without constructing a Foreign.
            Assert.Throws<SerializationException>(() => svc.Load(path));
            Assert.False(Foreign.Built);
            // The path puts a folder under an existing file, so the save fails and leaves a
            // non-empty error message.
            Assert.False(svc.Save(new Structure(), Path.Combine(path, "no", "dir.wtrp")));
            Assert.NotEmpty(svc.GetError());
        }

        [Serializable]
        private class Foreign : ISerializable
        {
            /// <summary>
            /// Static, so once any Foreign is deserialized the flag stays set for the rest of the
            /// test run.
            /// </summary>
            public static bool Built;
            public Foreign() { }
            private Foreign(SerializationInfo info, StreamingContext context) { Built = true; }
            public void GetObjectData(SerializationInfo info, StreamingContext context) { }
        }
    }
}
