using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.ExportImportExcel;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Data.Core;
using System;
using System.Collections.Generic;

namespace SoldeVex.PriveBex.Data.Element
{
    public partial class InsertData
    {
        /// <summary>
        /// Runs every change to the time-bounded master data in one transaction, so a failure or a
        /// simulation leaves no partial rows behind. Errors are not rethrown; the caller learns of
        /// them only through message.
        /// </summary>
        public void SaveMasterData(IDatabase db, SolreraDataTable sysData, string tableName, IEnumerable<TableKey> columnKeys
             , IEnumerable<TableStructure> columnFields, IEnumerable<Dictionary<string, object>> data, ActionSave action
             , UserData user, string Token, bool forceAction, bool simulate, ref SolreraMessage message)
        {
            // A transaction the caller already has open on db (a header/detail save) stays the
            // caller's to commit and close.
            bool ownTransaction = ((DatabaseBase)db).Database.Transaction == null;
            // Habilitar Tarnsaccion en Base de Datos
            ((DatabaseBase)db).EnableTransaction = true;

            // The transaction must be enabled before it begins, and CloseTransaction in finally
            // runs on every path, including after a rollback.
            try
            {
                // Iniciar Transacción
                if (ownTransaction)
                    ((DatabaseBase)db).Database.BeginTransaction();

                // The validity columns are always passed as "StartDate" and "EndDate", so the
                // target table must have columns with those names.
                SetDataEntityTimeConstraint(db, sysData, tableName, "StartDate", "EndDate", columnKeys, columnFields, data, action, user, Token, forceAction, simulate, ref message);

                // Validar que no se ejecute se inserto correctamente
                if (simulate)
                {
                    ((DatabaseBase)db).Database.RollBackTransaction();
                }
                else if (ownTransaction)
                {
                    ((DatabaseBase)db).Database.CommitTransaction();
                }
            }
            catch (Exception e)
            {
                // Mensaje de Error
                message.type = MessageType.Error;
                // Only the exception text is kept.
                message.text = e.Message;

                // Reset Data
                ((DatabaseBase)db).Database.RollBackTransaction();
            }
            finally
            {
                // Cerrar la conexión y transacción establecida
                if (ownTransaction)
                    ((DatabaseBase)db).Database.CloseTransaction();
            }
        }
    }
}
